/* Stand-in for a real serial device's modem lines (preloaded with LD_PRELOAD; see ./device).
 * Mono's SerialPort.Open reads and sets the modem lines (DTR, RTS) with ioctl TIOCMGET/TIOCMSET,
 * which a pseudo-terminal refuses with ENOTTY, so Open throws "Inappropriate ioctl for device".
 * On a pseudo-terminal (a /dev/pts/<n> device) this library answers the modem-line requests:
 * TIOCMGET reports DSR, CTS and CD set; TIOCMSET, TIOCMBIS and TIOCMBIC succeed and change nothing.
 * Every other request, and every other device, goes to the real ioctl.
 * Build: gcc -shared -fPIC -o stubs/serial/libmodemlines.so stubs/serial/modemlines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

/* Linux numbers the pseudo-terminal ends (/dev/pts/<n>) with majors 136 to 143. */
static int is_pty(int fd)
{
	struct stat st;
	return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) &&
	       major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);

	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

	switch (request) {
	case TIOCMGET:
	case TIOCMSET:
	case TIOCMBIS:
	case TIOCMBIC:
		if (is_pty(fd)) {
			if (request == TIOCMGET)
				*(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;
			return 0;
		}
	}
	return real_ioctl(fd, request, arg);
}
