/*
 * Stand-in for the desktop shell that Process.Start(page, mail link or document) reaches: used only
 * in the start command, as LD_PRELOAD. Debian's Mono first tries to run the target itself and then
 * never reaches xdg-open, so here, inside the mono process alone:
 * - access() and stat() let a target that is a link ("<current dir>/scheme://..." or
 *   "<current dir>/mailto:...", as Mono builds it) or an existing non-executable file pass Mono's
 *   checks;
 * - when the forked child's real execve() of such a target fails, it runs the opener (xdg-open
 *   beside this library) with the target, the current-dir prefix taken off a link.
 * Every other call goes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <libgen.h>
#include <limits.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static int active;
static char opener[PATH_MAX];

__attribute__((constructor)) static void init(void)
{
	Dl_info info;
	active = dlsym(RTLD_DEFAULT, "mono_main") != NULL;
	if (active && dladdr((void *)init, &info) && info.dli_fname) {
		char self[PATH_MAX];
		strncpy(self, info.dli_fname, sizeof(self) - 1);
		snprintf(opener, sizeof(opener), "%s/xdg-open", dirname(self));
	}
}

static int real_access(const char *path, int mode)
{
	static int (*next)(const char *, int);
	if (!next)
		next = dlsym(RTLD_NEXT, "access");
	return next(path, mode);
}

static int real_stat(const char *path, struct stat *st)
{
	static int (*next)(const char *, struct stat *);
	if (!next)
		next = dlsym(RTLD_NEXT, "stat");
	return next(path, st);
}

/* The link in a path Mono built from the current folder and a link, or NULL. */
static const char *link_of(const char *path)
{
	char cwd[PATH_MAX];
	size_t length;
	if (!path || !getcwd(cwd, sizeof(cwd)))
		return NULL;
	length = strlen(cwd);
	if (strncmp(path, cwd, length) == 0 && path[length] == '/')
		path += length + 1;
	if (strncmp(path, "mailto:", 7) == 0)
		return path;
	const char *scheme_end = strstr(path, "://");
	if (scheme_end && scheme_end > path && !memchr(path, '/', scheme_end - path))
		return path;
	return NULL;
}

static int is_document(const char *path)
{
	struct stat st;
	return path && real_stat(path, &st) == 0 && S_ISREG(st.st_mode) && real_access(path, X_OK) != 0;
}

int access(const char *path, int mode)
{
	int result = real_access(path, mode);
	if (result != 0 && active && (link_of(path) || is_document(path)))
		return 0;
	return result;
}

int stat(const char *path, struct stat *st)
{
	int result = real_stat(path, st);
	if (result != 0 && active && link_of(path)) {
		memset(st, 0, sizeof(*st));
		st->st_mode = S_IFREG | 0755;
		return 0;
	}
	return result;
}

int execve(const char *path, char *const argv[], char *const envp[])
{
	static int (*next)(const char *, char *const[], char *const[]);
	if (!next)
		next = dlsym(RTLD_NEXT, "execve");
	next(path, argv, envp);
	int error = errno;
	if (active && opener[0]) {
		const char *target = link_of(path);
		if (target || is_document(path)) {
			char *args[] = { opener, (char *)(target ? target : path), NULL };
			next(opener, args, envp);
		}
	}
	errno = error;
	return -1;
}
