#!/usr/bin/env bash
# Starts the program under the user's display with the stand-ins of stubs/: the program's web
# site and the video site (with one sample video, made when missing), and the desktop shell.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build YoutubeGrabber.slnx -v quiet -nologo
mkdir -p stubs/videos
if [ ! -f stubs/videos/sample.mp4 ]; then
	ffmpeg -v error -f lavfi -i testsrc=duration=40:size=640x360:rate=25 -f lavfi -i sine=frequency=440:duration=40 \
		-c:v libx264 -pix_fmt yuv420p -c:a aac -shortest stubs/videos/sample.mp4
fi
python3 stubs/site.py 8765 stubs/latest-version.txt stubs/videos 2>/dev/null &
site=$!
trap 'kill $site' EXIT
echo "Video page address to paste: http://127.0.0.1:8765/watch?v=sample"
echo "Pages, mail links and files opened through the shell are listed in ${TMPDIR:-/tmp}/opened.log"
LD_PRELOAD="$PWD/stubs/shell/libshell.so" MONO_IOMAP=all mono 001_YoutubeGrabber/bin/Debug/net48/YoutubeGrabber.exe "$@"
