/* Stand-in for a USB-serial driver's modem lines (DTR, RTS, ...) on a pseudo-terminal.
 * Mono's SerialPort.Open sets them with TIOCMGET/TIOCMSET, which a pseudo-terminal refuses,
 * so the wheel stand-in (stubs/wheel.py) could not be opened. Loaded with LD_PRELOAD, this
 * answers those calls on a terminal that refuses them, and passes every other call on.
 * Build: gcc -shared -fPIC -o stubs/ptymodem.so stubs/ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int modem_lines;
static int (*next)(int, unsigned long, ...);

/* Looked up once at load, so that no ioctl call ever waits on the loader. */
__attribute__((constructor)) static void find_next(void)
{
	next = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
}

int ioctl(int fd, unsigned long request, ...)
{
	va_list ap;
	va_start(ap, request);
	int *arg = va_arg(ap, int *);
	va_end(ap);
	int result = next(fd, request, arg);
	if (result == 0 || errno != ENOTTY || !isatty(fd))
		return result;
	switch (request) {
	case TIOCMGET: *arg = modem_lines; return 0;
	case TIOCMSET: modem_lines = *arg; return 0;
	case TIOCMBIS: modem_lines |= *arg; return 0;
	case TIOCMBIC: modem_lines &= ~*arg; return 0;
	}
	errno = ENOTTY;
	return result;
}
