/* Stand-in helper for serial hardware, not a device: an LD_PRELOAD library that lets Mono's
 * System.IO.Ports.SerialPort open a pseudo-terminal (the device stand-ins in devices.py hold the
 * other end). A pty has no modem lines, so ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail there
 * with ENOTTY/EINVAL and SerialPort.Open throws "Inappropriate ioctl for device". This library
 * passes every ioctl through and only when one of those four fails on a terminal does it answer
 * from a per-descriptor modem-line word (DTR/RTS as set, CTS/DSR/CD reported as asserted).
 *
 * Build: cc -shared -fPIC -o libptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/to/libptyshim.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAXFD 4096
static int lines[MAXFD];          /* modem-line word per descriptor */
static unsigned char known[MAXFD];
static int (*real_ioctl)(int, unsigned long, ...);

int ioctl(int fd, unsigned long req, ...)
{
    va_list ap;
    void *arg;
    int r, e, *p;
    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, req, arg);
    if (r == 0 || (req != TIOCMGET && req != TIOCMSET && req != TIOCMBIS && req != TIOCMBIC))
        return r;
    e = errno;
    if ((e != ENOTTY && e != EINVAL) || fd < 0 || fd >= MAXFD || !isatty(fd) || !arg) {
        errno = e;
        return r;
    }
    if (!known[fd]) {   /* a fresh port: lines the "device" asserts are on */
        known[fd] = 1;
        lines[fd] = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
    }
    p = (int *)arg;
    switch (req) {
    case TIOCMGET: *p = lines[fd]; break;
    case TIOCMSET: lines[fd] = *p | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; break;
    case TIOCMBIS: lines[fd] |= *p; break;
    case TIOCMBIC: lines[fd] &= ~*p | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; break;
    }
    return 0;
}
