/*
 * Stand-in shim for the simulated transducer (stubs/transducer.py), not part of the program:
 * loaded with LD_PRELOAD into mono so that SerialPort can open a pseudo-terminal.
 * Every ioctl is passed on; the modem-line requests (TIOCMBIS, TIOCMBIC, TIOCMGET, TIOCMSET),
 * which a pseudo-terminal refuses with ENOTTY/EINVAL, report success instead.
 * Real serial ports behave as before.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...) = 0;
    va_list args;
    void *arg;
    int result;

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return result;
}
