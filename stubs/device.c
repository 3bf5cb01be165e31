/*
 * Stand-in for a checkweigher or metal detector on the XML interface.
 *   device listen PORT           answers each Remote_Command document on 127.0.0.1:PORT with a
 *                                Remote_Message that repeats the command number and parameters
 *   device send HOST PORT FILE   pushes the document in FILE to a server, as a device pushes a report
 * It uses the socket helpers of libCWXmlModule.so.
 */
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

char *cwxml_read_all(int fd, size_t *len);
int cwxml_send_all(int fd, const char *data, size_t len);
int cwxml_connect(const char *host, int port, char *err, size_t errlen);

/* Copies the text between <name> and </name>, as it stands, into out; "" if it is absent. */
static void element(const char *doc, const char *name, char *out, size_t outlen)
{
    char open[64], close_[64];
    const char *start, *end;
    snprintf(open, sizeof open, "<%s>", name);
    snprintf(close_, sizeof close_, "</%s>", name);
    out[0] = '\0';
    if ((start = strstr(doc, open)) && (end = strstr(start, close_))) {
        start += strlen(open);
        snprintf(out, outlen, "%.*s", (int)(end - start), start);
    }
}

static int listen_on(int port)
{
    struct sockaddr_in sa = {0};
    int fd = socket(AF_INET, SOCK_STREAM, 0), on = 1;
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    sa.sin_family = AF_INET;
    sa.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    sa.sin_port = htons((unsigned short)port);
    if (bind(fd, (struct sockaddr *)&sa, sizeof sa) != 0 || listen(fd, 16) != 0) {
        perror("device: listen");
        exit(1);
    }
    printf("device: listening on 127.0.0.1:%d\n", port);
    fflush(stdout);
    for (;;) {
        char cmd[256], p1[1024], p2[1024], p3[1024], answer[8192];
        int client = accept(fd, NULL, NULL);
        char *doc;
        if (client < 0)
            continue;
        doc = cwxml_read_all(client, NULL);
        element(doc, "Command", cmd, sizeof cmd);
        element(doc, "Param1", p1, sizeof p1);
        element(doc, "Param2", p2, sizeof p2);
        element(doc, "Param3", p3, sizeof p3);
        printf("device: command %s p1=\"%s\" p2=\"%s\" p3=\"%s\"\n", cmd, p1, p2, p3);
        fflush(stdout);
        snprintf(answer, sizeof answer,
                 "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE Remote_Message>\n<Remote_Message>\n"
                 "<Command>%s</Command>\n<Param1>%s</Param1>\n<Param2>%s</Param2>\n<Param3>%s</Param3>\n"
                 "<Result>%s</Result>\n</Remote_Message>\n",
                 cmd, p1, p2, p3, cmd[0] ? "OK" : "ERROR: no command");
        cwxml_send_all(client, answer, strlen(answer));
        close(client);
        free(doc);
    }
}

static int send_file(const char *host, int port, const char *path)
{
    char err[512], buf[65536];
    size_t n;
    int fd;
    FILE *f = fopen(path, "rb");
    if (!f) {
        perror(path);
        return 1;
    }
    n = fread(buf, 1, sizeof buf, f);
    fclose(f);
    if ((fd = cwxml_connect(host, port, err, sizeof err)) < 0) {
        fprintf(stderr, "device: %s\n", err);
        return 1;
    }
    cwxml_send_all(fd, buf, n);
    shutdown(fd, SHUT_WR);
    free(cwxml_read_all(fd, NULL));
    close(fd);
    return 0;
}

int main(int argc, char **argv)
{
    if (argc == 3 && strcmp(argv[1], "listen") == 0)
        return listen_on(atoi(argv[2]));
    if (argc == 5 && strcmp(argv[1], "send") == 0)
        return send_file(argv[2], atoi(argv[3]), argv[4]);
    fprintf(stderr, "usage: device listen PORT | device send HOST PORT FILE\n");
    return 2;
}
