/* Build: gcc -shared -fPIC -O2 -o stubs/libptyioctl.so stubs/ptyioctl.c -ldl
 *
 * LD_PRELOAD library for tests. Mono's SerialPort.Open reads the modem lines (TIOCMGET) to set
 * DTR and RTS, and writes them (TIOCMSET) when DtrEnable/RtsEnable is on (seen with strace; it
 * issues no other modem-line ioctl). A pseudo-terminal refuses both with ENOTTY, so a pty cannot
 * be opened as a port. On a pty slave (character device, majors 136-143) these two succeed
 * instead, TIOCMGET reporting no lines set. Every other call goes to the real ioctl unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	struct stat st;
	va_list ap;
	void *arg;

	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int r = real(fd, req, arg);
	if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET)
	    && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
		if (req == TIOCMGET)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return r;
}
