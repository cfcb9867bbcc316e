/* Stand-in for the remote-manager helper and its handheld remotes. The remotes are the lines of
 * the text file named by the environment variable WII_REMOTE_FILE, re-read on every call so a run
 * can press buttons while it runs:
 *   id MAC buttons accX accY accZ gyroPitch gyroRoll gyroYaw battery
 * e.g. "1 00:1a:2b:3c:4d:5e A,Plus 0 0 0 0 0 0 0.5"; buttons is a comma list of A B One Two
 * Minus Home Plus Up Down Left Right, or none. An id not in the file is an invalid remote id. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

enum { SUCCESS, ERROR_UNKNOWN, NO_BLUETOOTH_ADAPTER, INVALID_REMOTE_ID };

typedef struct {
    unsigned char a, b, one, two, minus, home, plus, up, down, left, right, valid;
    double time;
} Buttons;
typedef struct { double x, y, z; unsigned char valid; double time; } Axes;
typedef struct { double level; unsigned char valid; double time; } Battery;
typedef struct { Buttons buttons; Axes acc; Axes gyro; Battery battery; } ReadInfo;
typedef struct { unsigned char led1, led2, led3, led4, vibration, disconnect, dirty; } WriteInfo;
typedef struct { unsigned char bytes[6]; } Address;

typedef struct {
    int id;
    unsigned int mac[6];
    char buttons[128];
    double acc[3], gyro[3], battery;
} Remote;

static int discovering;
static int ids[64];

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

/* Reads the remotes from the file; returns how many were read, at most max. */
static int load(Remote *remotes, int max)
{
    const char *path = getenv("WII_REMOTE_FILE");
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[512];
    int n = 0;
    if (!f) return 0;
    while (n < max && fgets(line, sizeof line, f)) {
        Remote *r = &remotes[n];
        if (line[0] == '#') continue;
        if (sscanf(line, "%d %x:%x:%x:%x:%x:%x %127s %lf %lf %lf %lf %lf %lf %lf", &r->id,
                   &r->mac[0], &r->mac[1], &r->mac[2], &r->mac[3], &r->mac[4], &r->mac[5],
                   r->buttons, &r->acc[0], &r->acc[1], &r->acc[2],
                   &r->gyro[0], &r->gyro[1], &r->gyro[2], &r->battery) == 15)
            n++;
    }
    fclose(f);
    return n;
}

static int find(int id, Remote *out)
{
    Remote remotes[64];
    int n = load(remotes, 64);
    for (int i = 0; i < n; i++) {
        if (remotes[i].id == id) {
            *out = remotes[i];
            return 1;
        }
    }
    return 0;
}

static unsigned char pressed(const Remote *r, const char *name)
{
    char list[130];
    snprintf(list, sizeof list, ",%s,", r->buttons);
    char key[32];
    snprintf(key, sizeof key, ",%s,", name);
    return strstr(list, key) != NULL;
}

int initialize(void) { return SUCCESS; }
int cleanup(void) { return SUCCESS; }
int disableCrashReporter(void) { return 1; }
void watchdogCheck(void) {}
int releaseAllWiiRemotes(void) { return SUCCESS; }
int releaseWiiRemote(int remote_id) { return SUCCESS; }

int controlDiscovery(int enabled)
{
    discovering = enabled != 0;
    return SUCCESS;
}

int isDiscovering(void) { return discovering; }

int getRemoteList(int **remote_ids, int *length, int *serverPID)
{
    Remote remotes[64];
    int n = load(remotes, 64);
    for (int i = 0; i < n; i++) ids[i] = remotes[i].id;
    *remote_ids = ids;
    *length = n;
    *serverPID = (int)getpid();
    return SUCCESS;
}

int getRemoteAddress(int remote_id, Address *address)
{
    Remote r;
    if (!find(remote_id, &r)) return INVALID_REMOTE_ID;
    for (int i = 0; i < 6; i++) address->bytes[i] = (unsigned char)r.mac[i];
    return SUCCESS;
}

int readFromRemote(int remote_id, ReadInfo *info)
{
    Remote r;
    double t = now();
    if (!find(remote_id, &r)) return INVALID_REMOTE_ID;
    info->buttons.a = pressed(&r, "A");
    info->buttons.b = pressed(&r, "B");
    info->buttons.one = pressed(&r, "One");
    info->buttons.two = pressed(&r, "Two");
    info->buttons.minus = pressed(&r, "Minus");
    info->buttons.home = pressed(&r, "Home");
    info->buttons.plus = pressed(&r, "Plus");
    info->buttons.up = pressed(&r, "Up");
    info->buttons.down = pressed(&r, "Down");
    info->buttons.left = pressed(&r, "Left");
    info->buttons.right = pressed(&r, "Right");
    info->buttons.valid = 1;
    info->buttons.time = t;
    info->acc.x = r.acc[0];
    info->acc.y = r.acc[1];
    info->acc.z = r.acc[2];
    info->acc.valid = 1;
    info->acc.time = t;
    info->gyro.x = r.gyro[0];
    info->gyro.y = r.gyro[1];
    info->gyro.z = r.gyro[2];
    info->gyro.valid = 1;
    info->gyro.time = t;
    info->battery.level = r.battery;
    info->battery.valid = 1;
    info->battery.time = t;
    return SUCCESS;
}

int writeToRemote(int remote_id, WriteInfo *info)
{
    Remote r;
    return find(remote_id, &r) ? SUCCESS : INVALID_REMOTE_ID;
}
