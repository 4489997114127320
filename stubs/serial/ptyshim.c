/*
 * Stand-in help for the serial devices: loaded with LD_PRELOAD, it lets the modem-line ioctls
 * (TIOCMBIS, TIOCMBIC, TIOCMSET and TIOCMGET) succeed on a pseudo terminal, which refuses them.
 * Mono's SerialPort sets DTR and RTS that way, so without it the program cannot open the pty
 * that socat joins to the motion simulator. Every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stddef.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real == NULL)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real(fd, request, arg);
    if (result < 0 && (errno == EINVAL || errno == ENOTTY) &&
        (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET)) {
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;
        errno = 0;
        return 0;
    }
    return result;
}
