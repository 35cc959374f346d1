/* Stand-in for kernel32.dll under Mono: WaitForSingleObject waits for a process (a handle of the shell32 stand-in, its
   process id) to end; the game waits without a time limit. */
#include <errno.h>
#include <stdint.h>
#include <sys/wait.h>

unsigned int WaitForSingleObject(void *handle, unsigned int milliseconds)
{
	int status;
	while (waitpid((pid_t)(intptr_t)handle, &status, 0) < 0 && errno == EINTR) {
	}
	return 0;
}
