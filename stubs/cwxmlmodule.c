/*
 * Stand-in for the device maker's native XML client/server module (libCWXmlModule.so), written
 * from what the C# wrappers call. One XML document travels per TCP connection: the sender closes
 * its sending side when done, and an answer comes back on the same connection.
 *
 * Client: writeConfigurationFile writes CWXmlModule.cfg in the current directory; sendCommand
 * reads address and port from it at each send, sends a Remote_Command document and returns the
 * answer as a message stack. Server: startMonitoring reads the local port from the same file and
 * listens in a thread of its own; each document received goes to the report callback.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netdb.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

#define CONFIG_FILE "CWXmlModule.cfg"
#define STATUS_CALLBACK 1
#define ERROR_CALLBACK 2

typedef void (*alert_fn)(void);
typedef void (*report_fn)(void *stack);

typedef struct {
    char *xml;
    char ip[INET6_ADDRSTRLEN];
} message_stack;

typedef struct {
    pthread_mutex_t lock;
    alert_fn status_cb, error_cb;
    report_fn report_cb;
    char error[512];
    char status[256];
    char status_out[256];
    int running, listening, stop, destroyed;
} module;

/* ---- shared helpers (the device stand-in uses them too) ---- */

/* Reads until the peer closes its sending side; returns a NUL-terminated buffer. */
char *cwxml_read_all(int fd, size_t *len)
{
    size_t cap = 4096, n = 0;
    char *buf = malloc(cap);
    ssize_t r;
    while ((r = recv(fd, buf + n, cap - n - 1, 0)) > 0 || (r < 0 && errno == EINTR)) {
        if (r < 0)
            continue;
        n += (size_t)r;
        if (cap - n < 2)
            buf = realloc(buf, cap *= 2);
    }
    buf[n] = '\0';
    if (len)
        *len = n;
    return buf;
}

int cwxml_send_all(int fd, const char *data, size_t len)
{
    while (len > 0) {
        ssize_t w = send(fd, data, len, MSG_NOSIGNAL);
        if (w < 0 && errno == EINTR)
            continue;
        if (w <= 0)
            return -1;
        data += w;
        len -= (size_t)w;
    }
    return 0;
}

/* connect() that a signal does not break off: the runtime's signals reach threads in native code. */
static int connect_fd(int fd, const struct sockaddr *sa, socklen_t len)
{
    struct pollfd p = {fd, POLLOUT, 0};
    int err = 0;
    socklen_t n = sizeof err;
    if (connect(fd, sa, len) == 0)
        return 0;
    if (errno != EINTR)
        return -1;
    while (poll(&p, 1, -1) < 0 && errno == EINTR)
        ;
    getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &n);
    errno = err;
    return err ? -1 : 0;
}

/* Connects to host:port; on failure returns -1 with a text in err. */
int cwxml_connect(const char *host, int port, char *err, size_t errlen)
{
    struct addrinfo hints = {0}, *res, *ai;
    char service[16];
    int fd = -1, rc;
    hints.ai_socktype = SOCK_STREAM;
    snprintf(service, sizeof service, "%d", port);
    if ((rc = getaddrinfo(host, service, &hints, &res)) != 0) {
        snprintf(err, errlen, "Unable to resolve address '%s': %s", host, gai_strerror(rc));
        return -1;
    }
    for (ai = res; ai; ai = ai->ai_next) {
        fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (fd >= 0 && connect_fd(fd, ai->ai_addr, ai->ai_addrlen) == 0)
            break;
        snprintf(err, errlen, "Unable to connect to %s:%d: %s", host, port, strerror(errno));
        if (fd >= 0)
            close(fd);
        fd = -1;
    }
    freeaddrinfo(res);
    return fd;
}

static void set_timeout(int fd, int seconds)
{
    struct timeval tv = {seconds, 0};
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
}

static void peer_address(int fd, char *ip)
{
    struct sockaddr_storage sa;
    socklen_t len = sizeof sa;
    ip[0] = '\0';
    if (getpeername(fd, (struct sockaddr *)&sa, &len) != 0)
        return;
    if (sa.ss_family == AF_INET)
        inet_ntop(AF_INET, &((struct sockaddr_in *)&sa)->sin_addr, ip, INET6_ADDRSTRLEN);
    else
        inet_ntop(AF_INET6, &((struct sockaddr_in6 *)&sa)->sin6_addr, ip, INET6_ADDRSTRLEN);
}

static message_stack *new_stack(char *xml, const char *ip)
{
    message_stack *s = calloc(1, sizeof *s);
    s->xml = xml ? xml : strdup("");
    snprintf(s->ip, sizeof s->ip, "%s", ip ? ip : "");
    return s;
}

/* Set in the listener thread. Mono keeps a native thread that has called into managed code
   registered until the thread ends and waits for it when the program exits, so the listener makes
   each callback from a short thread of its own. */
static __thread int in_listener;

typedef struct {
    alert_fn alert;
    report_fn report;
    void *stack;
} callback;

static void *run_callback(void *arg)
{
    callback *c = arg;
    if (c->report)
        c->report(c->stack);
    else
        c->alert();
    return NULL;
}

static void call_back(alert_fn alert, report_fn report, void *stack)
{
    callback c = {alert, report, stack};
    pthread_t t;
    if (in_listener && pthread_create(&t, NULL, run_callback, &c) == 0)
        pthread_join(t, NULL);
    else
        run_callback(&c);
}

/* Sets the error (ERROR_CALLBACK) or status (STATUS_CALLBACK) text; notify calls its callback. */
static void set_text(module *m, int type, int notify, const char *fmt, ...)
{
    va_list ap;
    alert_fn cb;
    pthread_mutex_lock(&m->lock);
    va_start(ap, fmt);
    if (type == ERROR_CALLBACK)
        vsnprintf(m->error, sizeof m->error, fmt, ap);
    else
        vsnprintf(m->status, sizeof m->status, fmt, ap);
    va_end(ap);
    cb = type == ERROR_CALLBACK ? m->error_cb : m->status_cb;
    pthread_mutex_unlock(&m->lock);
    if (notify && cb)
        call_back(cb, NULL, NULL);
}

#define set_error(m, ...) set_text(m, ERROR_CALLBACK, 1, __VA_ARGS__)
#define set_status(m, notify, ...) set_text(m, STATUS_CALLBACK, notify, __VA_ARGS__)

static int read_config(char *ip, size_t iplen, int *remotePort, int *localPort)
{
    char line[512];
    FILE *f = fopen(CONFIG_FILE, "r");
    if (!f)
        return 0;
    ip[0] = '\0';
    *remotePort = *localPort = 0;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = '\0';
        if (strncmp(line, "RemoteAddress=", 14) == 0)
            snprintf(ip, iplen, "%s", line + 14);
        else if (strncmp(line, "RemotePort=", 11) == 0)
            *remotePort = atoi(line + 11);
        else if (strncmp(line, "LocalPort=", 10) == 0)
            *localPort = atoi(line + 10);
    }
    fclose(f);
    return 1;
}

/* ---- modules ---- */

static module *create_module(void)
{
    module *m = calloc(1, sizeof *m);
    pthread_mutex_init(&m->lock, NULL);
    return m;
}

/* A module whose listener still runs is freed by that thread when it ends. */
static void destroy_module(module *m)
{
    int running;
    if (!m)
        return;
    pthread_mutex_lock(&m->lock);
    running = m->running;
    m->destroyed = m->stop = 1;
    pthread_mutex_unlock(&m->lock);
    if (!running)
        free(m);
}

void *CreateCWXmlClientModule(void) { return create_module(); }
void *CreateCWXmlServerModule(void) { return create_module(); }
void DestroyCWXmlClientModule(module *m) { destroy_module(m); }
void DestroyCWXmlServerModule(module *m) { destroy_module(m); }

void SetErrorCallBackPointer(module *m, alert_fn cb, int type)
{
    pthread_mutex_lock(&m->lock);
    if (type == STATUS_CALLBACK)
        m->status_cb = cb;
    else if (type == ERROR_CALLBACK)
        m->error_cb = cb;
    pthread_mutex_unlock(&m->lock);
}

void SetReportCallBackPointer(module *m, report_fn cb)
{
    pthread_mutex_lock(&m->lock);
    m->report_cb = cb;
    pthread_mutex_unlock(&m->lock);
}

static int copy_error(module *m, char *buf, int *len)
{
    int ok;
    pthread_mutex_lock(&m->lock);
    int needed = (int)strlen(m->error) + 1;
    ok = *len >= needed;
    if (ok)
        memcpy(buf, m->error, (size_t)needed);
    else
        *len = needed;
    pthread_mutex_unlock(&m->lock);
    return ok;
}

int getErrorMessageClient(module *m, char *buf, int *len) { return copy_error(m, buf, len); }
int getErrorMessageServer(module *m, char *buf, int *len) { return copy_error(m, buf, len); }

/* ---- client ---- */

void writeConfigurationFile(const char *ip, int remotePort, int localPort)
{
    FILE *f = fopen(CONFIG_FILE, "w");
    if (!f)
        return;
    fprintf(f, "RemoteAddress=%s\nRemotePort=%d\nLocalPort=%d\n", ip ? ip : "", remotePort, localPort);
    fclose(f);
}

const char *getDateTime(void)
{
    static __thread char buf[32];
    time_t now = time(NULL);
    struct tm tm;
    localtime_r(&now, &tm);
    strftime(buf, sizeof buf, "%Y-%m-%dT%H:%M:%S", &tm);
    return buf;
}

/* Appends text to the document with the XML special characters escaped. */
static void append_escaped(char *doc, size_t cap, const char *text)
{
    size_t n = strlen(doc);
    for (; text && *text && n + 7 < cap; text++) {
        const char *e = *text == '&' ? "&amp;" : *text == '<' ? "&lt;" : *text == '>' ? "&gt;" : NULL;
        if (e) {
            strcpy(doc + n, e);
            n += strlen(e);
        } else {
            doc[n++] = *text;
        }
    }
    doc[n] = '\0';
}

static void append_element(char *doc, size_t cap, const char *name, const char *text)
{
    snprintf(doc + strlen(doc), cap - strlen(doc), "<%s>", name);
    append_escaped(doc, cap, text);
    snprintf(doc + strlen(doc), cap - strlen(doc), "</%s>\n", name);
}

void *sendCommand(module *m, const char *cmd, const char *p1, const char *p2, const char *p3)
{
    char doc[8192], ip[512], err[512], peer[INET6_ADDRSTRLEN];
    int remotePort, localPort, fd;
    size_t len;
    char *answer;

    if (!read_config(ip, sizeof ip, &remotePort, &localPort)) {
        set_error(m, "Unable to read the configuration file %s", CONFIG_FILE);
        return new_stack(NULL, NULL);
    }
    snprintf(doc, sizeof doc, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n"
                              "<!DOCTYPE Remote_Command>\n<Remote_Command>\n");
    append_element(doc, sizeof doc, "Command", cmd);
    append_element(doc, sizeof doc, "Param1", p1);
    append_element(doc, sizeof doc, "Param2", p2);
    append_element(doc, sizeof doc, "Param3", p3);
    strncat(doc, "</Remote_Command>\n", sizeof doc - strlen(doc) - 1);

    if ((fd = cwxml_connect(ip, remotePort, err, sizeof err)) < 0) {
        set_error(m, "%s", err);
        return new_stack(NULL, NULL);
    }
    set_timeout(fd, 10);
    if (cwxml_send_all(fd, doc, strlen(doc)) != 0) {
        set_error(m, "Unable to send the command to %s:%d: %s", ip, remotePort, strerror(errno));
        close(fd);
        return new_stack(NULL, NULL);
    }
    shutdown(fd, SHUT_WR);
    answer = cwxml_read_all(fd, &len);
    peer_address(fd, peer);
    close(fd);
    if (len == 0) {
        free(answer);
        set_error(m, "No answer from %s:%d", ip, remotePort);
        return new_stack(NULL, peer);
    }
    return new_stack(answer, peer);
}

/* ---- server ---- */

static int open_listener(int port)
{
    struct sockaddr_in sa = {0};
    int fd = socket(AF_INET, SOCK_STREAM, 0), on = 1;
    if (fd < 0)
        return -1;
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    sa.sin_family = AF_INET;
    sa.sin_addr.s_addr = htonl(INADDR_ANY);
    sa.sin_port = htons((unsigned short)port);
    if (bind(fd, (struct sockaddr *)&sa, sizeof sa) != 0 || listen(fd, 16) != 0) {
        close(fd);
        return -1;
    }
    return fd;
}

static void receive_one(module *m, int fd)
{
    char ip[INET6_ADDRSTRLEN];
    size_t len;
    char *xml;
    report_fn cb;

    peer_address(fd, ip);
    set_timeout(fd, 10);
    xml = cwxml_read_all(fd, &len);
    close(fd);
    if (len == 0) {
        free(xml);
        set_error(m, "Empty message received from %s", ip);
        return;
    }
    pthread_mutex_lock(&m->lock);
    cb = m->report_cb;
    pthread_mutex_unlock(&m->lock);
    if (cb)
        call_back(NULL, cb, new_stack(xml, ip));
    else
        free(xml);
}

/* Accepts documents on fd until stopMonitoring. */
static void serve(module *m, int fd, int port)
{
    int stop;
    pthread_mutex_lock(&m->lock);
    m->listening = 1;
    pthread_mutex_unlock(&m->lock);
    set_status(m, 1, "Listening on port %d", port);
    for (;;) {
        struct pollfd p = {fd, POLLIN, 0};
        pthread_mutex_lock(&m->lock);
        stop = m->stop;
        pthread_mutex_unlock(&m->lock);
        if (stop)
            break;
        if (poll(&p, 1, 200) > 0) {
            int client = accept(fd, NULL, NULL);
            if (client >= 0)
                receive_one(m, client);
        }
    }
    close(fd);
    set_status(m, 0, "Server stopped");
}

static void *listener(void *arg)
{
    module *m = arg;
    char ip[512];
    int remotePort, localPort = 0, fd, destroyed;

    in_listener = 1;
    if (!read_config(ip, sizeof ip, &remotePort, &localPort) || localPort <= 0)
        set_status(m, 1, "No local port in %s", CONFIG_FILE);
    else if ((fd = open_listener(localPort)) < 0)
        set_status(m, 1, "Unable to listen on port %d: %s", localPort, strerror(errno));
    else
        serve(m, fd, localPort);

    pthread_mutex_lock(&m->lock);
    m->listening = m->running = 0;
    destroyed = m->destroyed;
    pthread_mutex_unlock(&m->lock);
    if (destroyed)
        free(m);
    return NULL;
}

int startMonitoring(module *m)
{
    pthread_t t;
    pthread_mutex_lock(&m->lock);
    if (m->running) {
        pthread_mutex_unlock(&m->lock);
        return 0;
    }
    m->running = 1;
    m->stop = 0;
    pthread_mutex_unlock(&m->lock);
    if (pthread_create(&t, NULL, listener, m) != 0) {
        pthread_mutex_lock(&m->lock);
        m->running = 0;
        pthread_mutex_unlock(&m->lock);
        return 0;
    }
    pthread_detach(t);
    return 1;
}

void stopMonitoring(module *m)
{
    pthread_mutex_lock(&m->lock);
    m->stop = 1;
    pthread_mutex_unlock(&m->lock);
}

int isListening(module *m)
{
    int l;
    pthread_mutex_lock(&m->lock);
    l = m->listening;
    pthread_mutex_unlock(&m->lock);
    return l;
}

const char *getServerStatus(module *m)
{
    pthread_mutex_lock(&m->lock);
    memcpy(m->status_out, m->status, sizeof m->status);
    pthread_mutex_unlock(&m->lock);
    return m->status_out;
}

/* ---- message stack ---- */

const char *getMessageXml(message_stack *s) { return s ? s->xml : NULL; }
const char *getMessageIPAddress(message_stack *s) { return s ? s->ip : NULL; }

void DestroyMessageStack(message_stack *s)
{
    if (!s)
        return;
    free(s->xml);
    free(s);
}
