/* Stand-in for the vendor "sms.dll" (a GSM modem driver), not a rebuild of it: a native Linux
 * library with the three entry points frmParamDlg.cs declares, talking plain AT commands to the
 * GSM modem (here the modem stand-in in devices.py on a pseudo-terminal).
 *
 *   uint Sms_Connection(string CopyRight, uint Com_Port, uint Com_BaudRate,
 *                       out string Mobile_Type, out string CopyRightToCOM)
 *       opens $SMS_PORT_DIR/COM<Com_Port> (default dir /tmp/zenmefen), raw 8N1 at Com_BaudRate,
 *       sends "at+gmm": Mobile_Type = the model line, CopyRightToCOM = CopyRight echoed.
 *       Returns 1 when the modem answered OK, else 0 (port closed, both strings "").
 *   uint Sms_Disconnection()   closes the port; 1 if one was open, else 0.
 *   uint Sms_Send(string Sms_TelNum, string Sms_Text)
 *       text mode: AT+CMGF=1, AT+CMGS="<num>", waits for '>', sends the text bytes as given
 *       (Mono passes UTF-8) and Ctrl-Z; returns 1 on +CMGS/OK, 0 on ERROR, timeout or no port.
 * Out strings are malloc'd; Mono frees them with g_free (= free).
 *
 * Build: cc -shared -fPIC -o libsms.so sms.c
 * Mono finds it for [DllImport("sms.dll")] as libsms.so on LD_LIBRARY_PATH or beside the exe
 * (Mono drops ".dll" and tries lib<name>.so), or through a dllmap in <exe>.config:
 *   <configuration><dllmap dll="sms.dll" target="/full/path/libsms.so"/></configuration>
 */
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

static int fd = -1;

static speed_t speed(unsigned b)
{
    switch (b) {
    case 1200: return B1200;     case 2400: return B2400;     case 4800: return B4800;
    case 9600: return B9600;     case 19200: return B19200;   case 38400: return B38400;
    case 57600: return B57600;   case 115200: return B115200; case 230400: return B230400;
    default: return 0;
    }
}

static long now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000L + t.tv_nsec / 1000000L;
}

static int put(const char *s, size_t n)
{
    while (n) {
        ssize_t w = write(fd, s, n);
        if (w < 0) {
            if (errno == EINTR || errno == EAGAIN) { usleep(1000); continue; }
            return -1;
        }
        s += w; n -= (size_t)w;
    }
    return 0;
}

/* Reads into buf until one of the marks appears or ms pass; returns index of the mark, -1. */
static int wait_for(char *buf, size_t cap, const char *const *marks, int ms)
{
    size_t len = 0;
    long end = now_ms() + ms;
    buf[0] = 0;
    for (;;) {
        for (int i = 0; marks[i]; i++)
            if (strstr(buf, marks[i])) return i;
        long left = end - now_ms();
        struct pollfd p = { fd, POLLIN, 0 };
        if (left <= 0 || len + 1 >= cap || poll(&p, 1, (int)left) <= 0) return -1;
        ssize_t r = read(fd, buf + len, cap - 1 - len);
        if (r > 0) { len += (size_t)r; buf[len] = 0; }
    }
}

static int command(const char *cmd, char *buf, size_t cap, int ms)
{
    static const char *const okerr[] = { "OK\r\n", "ERROR", NULL };
    tcflush(fd, TCIFLUSH);
    if (put(cmd, strlen(cmd)) < 0) return -1;
    return wait_for(buf, cap, okerr, ms);
}

unsigned int Sms_Disconnection(void)
{
    if (fd < 0) return 0;
    close(fd);
    fd = -1;
    return 1;
}

unsigned int Sms_Connection(const char *copyright, unsigned int port, unsigned int baud,
                            char **mobile_type, char **copyright_to_com)
{
    char path[512], buf[512], model[256] = "";
    const char *dir = getenv("SMS_PORT_DIR");
    struct termios t;
    speed_t sp = speed(baud);

    *mobile_type = strdup("");
    *copyright_to_com = strdup("");
    Sms_Disconnection();
    snprintf(path, sizeof path, "%s/COM%u", dir && *dir ? dir : "/tmp/zenmefen", port);
    if (!sp || (fd = open(path, O_RDWR | O_NOCTTY | O_NONBLOCK)) < 0) { fd = -1; return 0; }
    if (tcgetattr(fd, &t) == 0) {
        cfmakeraw(&t);
        t.c_cflag |= CLOCAL | CREAD;
        cfsetispeed(&t, sp);
        cfsetospeed(&t, sp);
        tcsetattr(fd, TCSANOW, &t);
    }
    if (command("at+gmm\r", buf, sizeof buf, 1000) != 0) { Sms_Disconnection(); return 0; }
    /* the model is the first non-empty line that is neither the echo nor OK */
    for (char *l = strtok(buf, "\r\n"); l; l = strtok(NULL, "\r\n")) {
        if (!strncasecmp(l, "at", 2) || !strcmp(l, "OK")) continue;
        snprintf(model, sizeof model, "%s", l);
        break;
    }
    free(*mobile_type);
    free(*copyright_to_com);
    *mobile_type = strdup(model);
    *copyright_to_com = strdup(copyright ? copyright : "");
    return 1;
}

unsigned int Sms_Send(const char *num, const char *text)
{
    static const char *const prompt[] = { ">", "ERROR", NULL };
    static const char *const done[] = { "OK\r\n", "ERROR", NULL };
    char buf[512], cmd[256];

    if (fd < 0 || !num || !text) return 0;
    if (command("AT+CMGF=1\r", buf, sizeof buf, 1000) != 0) return 0;
    snprintf(cmd, sizeof cmd, "AT+CMGS=\"%s\"\r", num);
    tcflush(fd, TCIFLUSH);
    if (put(cmd, strlen(cmd)) < 0 || wait_for(buf, sizeof buf, prompt, 5000) != 0) return 0;
    if (put(text, strlen(text)) < 0 || put("\x1a", 1) < 0) return 0;
    return wait_for(buf, sizeof buf, done, 10000) == 0 && strstr(buf, "+CMGS") ? 1 : 0;
}
