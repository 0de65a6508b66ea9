/* LD_PRELOAD shim for the board stand-in (stubs/Board): a pty refuses the modem-line and
 * serial_struct ioctls that .NET's System.IO.Ports asks for; on a tty that refuses them this
 * answers as a plain UART would. Every other call passes through unchanged.
 * Build: gcc -shared -fPIC -o libptyserial.so libptyserial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdarg.h>
#include <string.h>
#include <unistd.h>
#include <sys/ioctl.h>
#include <linux/serial.h>

#define MAX_FD 1024
#define OUTPUTS (TIOCM_DTR | TIOCM_RTS)
#define INPUTS (TIOCM_CTS | TIOCM_DSR | TIOCM_CD)

static int (*real_ioctl)(int, unsigned long, ...);
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int modem[MAX_FD];
static char modem_known[MAX_FD];
static struct serial_struct serial[MAX_FD];
static char serial_known[MAX_FD];

static int refused(unsigned long request)
{
    switch (request) {
    case TIOCMGET: case TIOCMSET: case TIOCMBIS: case TIOCMBIC:
    case TIOCGSERIAL: case TIOCSSERIAL: case TIOCGICOUNT:
        return 1;
    }
    return 0;
}

static void answer(int fd, unsigned long request, void *arg)
{
    int slot = fd < MAX_FD ? fd : -1, bits = OUTPUTS | INPUTS;
    struct serial_struct ss;

    memset(&ss, 0, sizeof ss);
    ss.type = PORT_16550A;
    ss.baud_base = 115200;
    ss.xmit_fifo_size = 16;

    pthread_mutex_lock(&lock);
    if (slot >= 0 && modem_known[slot])
        bits = modem[slot];
    if (slot >= 0 && serial_known[slot])
        ss = serial[slot];
    switch (request) {
    case TIOCMGET: *(int *)arg = bits; break;
    case TIOCMSET: bits = (*(int *)arg & OUTPUTS) | INPUTS; break;
    case TIOCMBIS: bits |= *(int *)arg & OUTPUTS; break;
    case TIOCMBIC: bits &= ~(*(int *)arg & OUTPUTS); break;
    case TIOCGSERIAL: *(struct serial_struct *)arg = ss; break;
    case TIOCSSERIAL: ss = *(struct serial_struct *)arg; break;
    case TIOCGICOUNT: memset(arg, 0, sizeof(struct serial_icounter_struct)); break;
    }
    if (slot >= 0) {
        modem[slot] = bits;
        modem_known[slot] = 1;
        serial[slot] = ss;
        serial_known[slot] = 1;
    }
    pthread_mutex_unlock(&lock);
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int rc, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == 0 || !refused(request) || arg == NULL || fd < 0)
        return rc;
    err = errno;
    if ((err != ENOTTY && err != EINVAL && err != EIO) || !isatty(fd)) {
        errno = err;
        return rc;
    }
    answer(fd, request, arg);
    return 0;
}
