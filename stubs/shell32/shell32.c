/* Stand-in for shell32.dll under Mono: ShellExecuteEx starts the program it names with its parameters, in its folder
   (the working folder when none is given), a .exe under mono as Windows would run it, and hands back its process id
   as the process handle. */
#include <stdint.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

typedef struct {
	int cbSize;
	unsigned int fMask;
	void *hwnd;
	const char *lpVerb;
	const char *lpFile;
	const char *lpParameters;
	const char *lpDirectory;
	int nShow;
	void *hInstApp;
	void *lpIDList;
	const char *lpClass;
	void *hkeyClass;
	unsigned int dwHotKey;
	void *hIcon;
	void *hProcess;
} ShellExecuteInfo;

int ShellExecuteEx(ShellExecuteInfo *info)
{
	size_t length = strlen(info->lpFile);
	int isExe = length > 4 && strcasecmp(info->lpFile + length - 4, ".exe") == 0;
	pid_t pid = fork();
	if (pid == 0) {
		if (info->lpDirectory == NULL || chdir(info->lpDirectory) == 0) {
			/* The shell splits the parameters into words. */
			execl("/bin/sh", "sh", "-c", isExe ? "exec mono \"$0\" $1" : "exec \"$0\" $1", info->lpFile, info->lpParameters ? info->lpParameters : "", (char *)NULL);
		}
		_exit(127);
	}
	info->hProcess = (void *)(intptr_t)pid;
	return pid > 0;
}
