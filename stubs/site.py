#!/usr/bin/env python3
"""Stand-in for the program's web site and for the video site, on 127.0.0.1.

    site.py PORT VERSION_FILE [VIDEO_FOLDER]

/latest-version   the latest version number, read from VERSION_FILE on each request
/register?code=   the registration check: every code is refused ("invalid")
/watch?v=NAME     a watch page for VIDEO_FOLDER/NAME.* : its title and a <video> tag with the file
/videos/FILE      the video file itself
Anything else is 404.
"""
import html, os, sys
from http.server import HTTPServer, SimpleHTTPRequestHandler
from urllib.parse import urlparse, parse_qs, quote, unquote

port, version_file = int(sys.argv[1]), sys.argv[2]
video_folder = sys.argv[3] if len(sys.argv) > 3 else None


class Handler(SimpleHTTPRequestHandler):
    def send_text(self, status, text, kind='text/plain'):
        body = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', kind + '; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def video_file(self, name):
        if video_folder and name and '/' not in name:
            for file in sorted(os.listdir(video_folder)):
                if os.path.splitext(file)[0] == name:
                    return file
        return None

    def do_GET(self):
        url = urlparse(self.path)
        if url.path == '/latest-version':
            with open(version_file) as f:
                return self.send_text(200, f.read().strip())
        if url.path == '/register':
            return self.send_text(200, 'invalid')
        if url.path == '/watch':
            name = parse_qs(url.query).get('v', [''])[0]
            file = self.video_file(name)
            if file is None:
                return self.send_text(404, 'No such video')
            return self.send_text(200, '<html><head><title>%s</title></head><body><video src="/videos/%s"></video></body></html>'
                                  % (html.escape(name), html.escape(quote(file))), 'text/html')
        if url.path.startswith('/videos/') and video_folder:
            return super().do_GET()
        self.send_text(404, 'Not found')

    def translate_path(self, path):
        return os.path.join(video_folder, os.path.basename(unquote(urlparse(path).path)))


HTTPServer(('127.0.0.1', port), Handler).serve_forever()
