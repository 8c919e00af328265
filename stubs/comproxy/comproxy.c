/*
 * Stand-in for the native comproxy library (comproxy.dll) and the phone behind it.
 *
 * The real library and phone cannot be had here. This shared library (libcomproxy.so, mapped
 * from "comproxy.dll" by the exe's .config) exports the CP_* functions that
 * BELNEZO.Communication/src/ComProxyNative.cs declares and simulates one phone on them,
 * written from what the program's callers send and wait for.
 *
 * The phone's content is the folder named by the environment variable COMPROXY_PHONE_DIR
 * (default: the folder "phone" beside this library). A run or test makes it:
 *   device-info.txt  key = value lines for the DEV_INFO reply, the AT answers, the ports and keys
 *   efs/             the phone's file system; every EFS request acts on it
 *   screen.png       the display: LCD_INFO size, LCD_CAPTURE bytes
 *   phone.log        written here: one line for everything the phone received and did
 *                    ("key down KEY_5 (0x05)", "touch down x=10 y=20 display 1", ...)
 * Without the folder no phone is plugged in: opening fails and enumeration finds no ports.
 * device-info.txt keys (absent ones take plain defaults): every dcp_dev_info field by its name
 * (model, sw_ver, build_ver, build_date, build_time, esn, number, cpu_name, ram_size, ...), and
 * manufacturer, imei (AT answers), modem_port, data_port (COM numbers; 0 = none),
 * keys_standard, keys_extended (key bit masks), user_keys (comma-separated names).
 *
 * Java debugging (DCP JAVA_KDWPPKT, 0xA0): the phone's VM is a real JVM's JDWP agent on this machine,
 * at the address that the environment variable COMPROXY_JDWP_ADDRESS gives (host:port, or port on
 * 127.0.0.1); the run or test starts that JVM itself, e.g.
 *   java -agentlib:jdwp=transport=dt_socket,server=y,suspend=y,address=127.0.0.1:PORT -cp app.jar Main
 * Chunks from the program (12-byte big-endian header u32 pktn, u32 size, u16 seqn, u16 plen, then
 * plen bytes) are joined by pktn until seqn 0xFFFF. Vendor commands (command set 128) are answered
 * here: 128/1 handshake (string id, byte major, byte minor) gets string id + int optional-command
 * bits; other 128/x get NOT_IMPLEMENTED. Every other packet goes to the JVM, which is connected
 * (JDWP-Handshake done here) on first need; each packet from the JVM goes back as chunks of at most
 * 500 bytes with a new pktn per packet. Without the JVM, commands get the error VM_DEAD.
 *
 * Threading (what the program needs): CP_* calls copy their arguments, queue a job and return;
 * the stand-in's own thread does the work and calls notify with no lock held. Nothing is sent
 * for an address after CP_CloseDevice, nor after CP_DoneModule.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <ftw.h>
#include <libgen.h>
#include <limits.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <netdb.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <time.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))
#pragma GCC diagnostic ignored "-Wformat-truncation"   /* over-long paths are cut, then not found */

/* ---- structures shared with ComProxyNative.cs (Sequential, Pack = 1) ---- */
#pragma pack(push, 1)
typedef struct {
    int32_t line, controlBits, stopBits, dataBits, parity, baudrate;
    int32_t inQueueSize, outQueueSize, readIntervalTimeout, readTotalTimeoutMultiplier;
    int32_t readTotalTimeoutConstant, writeTotalTimeoutMultiplier, writeTotalTimeoutConstant;
} cp_conf;
typedef struct {
    int32_t type, ctype;
    cp_conf modemPort, dataPort;
    uint32_t remoteAddr;
    uint16_t remotePort;
} cp_addr;
typedef struct {
    int32_t state, proc, cond;
    const char *text;
} cp_stat;
typedef void (*CP_NOTIFY)(void *user, const cp_addr *port, int32_t event, int32_t code, void *data, int32_t length);
typedef struct {
    void *user;
    CP_NOTIFY notify;
} cp_data;
typedef struct {
    char username[1024];
    char hwid[256];
    int32_t tdtotal, tdleft, txtotal, txleft;
    int16_t teday, temonth, teyear, keday, kemonth, keyear;
    int32_t permit;
} cp_prot;
#pragma pack(pop)

_Static_assert(sizeof(cp_addr) == 118, "cp_addr is 118 bytes");
_Static_assert(sizeof(cp_stat) == 12 + sizeof(void *), "cp_stat text follows the three ints");
_Static_assert(sizeof(cp_prot) == 1312, "cp_prot is 1312 bytes");

/* CP_EVENT */
enum { ET_STAT = 3, ET_MESS = 4, ET_DEVINFO = 5 };
/* CP_PORT: a link on the PC's own COM ports */
enum { PORT_LOCAL = 1 };
/* CP_DEVICE bits */
enum {
    DEV_CLOSING = 0x1, DEV_CLOSED = 0x2, DEV_OPENING = 0x4, DEV_OPENED = 0x8, DEV_PROBING = 0x20,
    DEV_CONNECTING = 0x40, DEV_CONNECTED = 0x80, DEV_ENUM = 0x200
};
/* CP_PROC, CP_COND (0 = none: the idle report after connecting) */
enum { PROC_NULL = 0, PROC_OPEN = 1, PROC_TEST = 2, PROC_PROBE = 3, PROC_CONNECT = 4, PROC_CLOSE = 5,
       PROC_RESTART = 6, PROC_ENUM = 12 };
enum { COND_NONE = 0, COND_OK = 1, COND_FAILED = 3, COND_DISCONNECTED = 4 };
/* CP_PORT of the remote access server's reports */
enum { PORT_TS = 3 };
/* CP_DEVINFO, CPDI_PROP, REG */
enum { DEVINFO_ADDED = 1 };
enum { PN_SERVICE = 0, PN_CLASS, PN_CLASSGUID, PN_DESC, PN_DRIVER, PN_HWID, PN_HWLOC, PN_ENUMERATOR,
       PN_DEVOBJ, PN_MFG, PN_FRIENDLY, PN_PORTNAME, PN_DEVNAME, PN_INSTANCE };
enum { REG_SZ = 1 };

/* DCP message codes used here */
enum {
    DCP_DEV_INFO = 0x01, DCP_CMD_IGNORED = 0x03, DCP_LOG_SETUP = 0x0A, DCP_LOG_MESSAGE = 0x0B,
    DCP_LOG_FILTER = 0x0D, DCP_MEM_ADDRLIST = 0x37, DCP_SYS_KEY = 0x62, DCP_SYS_KEYMAP = 0x63,
    DCP_EFS_INFO = 0x70, DCP_EFS_STATUS = 0x71, DCP_EFS_DIRLIST = 0x72, DCP_EFS_DIRCREATE = 0x73,
    DCP_EFS_DIRDELETE = 0x74, DCP_EFS_DIRRENAME = 0x75, DCP_EFS_FILELIST = 0x76, DCP_EFS_FILEINFO = 0x77,
    DCP_EFS_FILEDELETE = 0x78, DCP_EFS_FILEMOVE = 0x79, DCP_EFS_FILEGET = 0x7B, DCP_EFS_FILEPUT = 0x7C,
    DCP_EFS_FILEACK = 0x7D, DCP_EFS_FILEDATA = 0x7E, DCP_EFS_FILEABORT = 0x7F, DCP_EFS_DIRENTRY = 0x90,
    DCP_EFS_FILEENTRY = 0x91, DCP_LCD_INFO = 0x81, DCP_LCD_CAPTURE = 0x84, DCP_LCD_POINTING = 0x85,
    DCP_JAVA_KDWPPKT = 0xA0
};
#define DCP_MSG_MAX_LENGTH 1024
#define DCP_MSG_LAST 0xFFFF
#define EFS_CHUNK 512
#define EFS_PATH_NAME_LEN 256
#define FB_ADDR 0x08000000u          /* where the display's framebuffer lies in the phone's memory */
#define LCD_ID 1u
#define LCD_PNG 0x02u
#define LCD_JPG 0x04u
/* severity bits (DCP_LOG_SEVERITY_LEVEL) */
enum { LVL_WARNING = 0x04, LVL_NOTICE = 0x08, LVL_INFO = 0x10, LVL_DEBUG = 0x20 };
/* subsystems named in DIAGEXT log lines */
enum { SYS_KEYPAD = 1, SYS_LCD = 2, SYS_EFS = 3, SYS_JAVA = 4 };

/* ---- module state ---- */
typedef struct {
    uint8_t *p;
    size_t n, cap;
} buf;

typedef struct transfer {
    uint32_t handle;
    int fd, upload;
    uint32_t size;
    char path[PATH_MAX];          /* file in efs/ */
    char dev[PATH_MAX];           /* path as the program named it */
    struct transfer *next;
} transfer;

typedef struct conn {             /* one link (address) the program uses */
    cp_addr addr;                 /* last address given; unsolicited log lines go back to it */
    int32_t state;
    unsigned session;             /* bumped by CP_CloseDevice: older jobs and replies are dropped */
    uint16_t log_mask[4];         /* LOG_SETUP level mask per stream 1..3 */
    transfer *transfers;
    buf kdwp_in;                  /* the JDWP packet being joined from 0xA0 chunks */
    uint32_t kdwp_pktn, kdwp_size;
    int kdwp_open;
    struct jvm_link *jvm;         /* the JVM's JDWP connection, or NULL */
    uint32_t jvm_caps;            /* optional-command bits for the vendor handshake */
    struct conn *next;
} conn;

enum { JOB_OPEN, JOB_CLOSE, JOB_ENUM, JOB_CONNECT, JOB_RESTART, JOB_PROBE, JOB_TEST, JOB_SEND, JOB_RELAY };

typedef struct job {
    int kind;
    cp_addr addr;                 /* exact address given, echoed back */
    conn *c;
    unsigned session;
    int32_t code, len;
    uint8_t *data;
    char *text;
    struct job *next;
} job;

typedef struct module {
    void *user;
    CP_NOTIFY notify;
    char dir[PATH_MAX];
    int done;
    pthread_cond_t cond;
    job *head, *tail;
    conn *conns;
    uint32_t seqn;
    uint8_t *fb;                  /* display content taken by the last LCD_CAPTURE */
    uint32_t fb_len;
    unsigned gen;                 /* tells this module from later ones */
} module;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static module *g_mod;

/* ---- byte buffers, big-endian fields ---- */

static void b_need(buf *b, size_t k)
{
    if (b->n + k <= b->cap)
        return;
    size_t cap = b->cap ? b->cap : 256;
    while (cap < b->n + k)
        cap *= 2;
    uint8_t *p = realloc(b->p, cap);
    if (!p)
        abort();
    b->p = p;
    b->cap = cap;
}
static void b_put(buf *b, const void *d, size_t k) { b_need(b, k); memcpy(b->p + b->n, d, k); b->n += k; }
static void b_zero(buf *b, size_t k) { b_need(b, k); memset(b->p + b->n, 0, k); b->n += k; }
static void b_u8(buf *b, uint8_t v) { b_put(b, &v, 1); }
static void b_be16(buf *b, uint16_t v) { uint8_t x[2] = { v >> 8, v }; b_put(b, x, 2); }
static void b_be32(buf *b, uint32_t v) { uint8_t x[4] = { v >> 24, v >> 16, v >> 8, v }; b_put(b, x, 4); }
static void b_le32(buf *b, uint32_t v) { b_put(b, &v, 4); }
static void b_text(buf *b, const char *s, size_t field)   /* fixed char[field], NUL padded */
{
    size_t n = strnlen(s, field - 1);
    b_put(b, s, n);
    b_zero(b, field - n);
}
static void b_name(buf *b, const char *s)  /* BE32 length incl. NUL (0 if empty), text, NUL, pad to 4 */
{
    size_t n = strlen(s);
    b_be32(b, n ? (uint32_t)n + 1 : 0);
    b_put(b, s, n);
    b_zero(b, ((n + 4) & ~(size_t)3) - n);
}
static void b_set_be16(buf *b, size_t at, uint16_t v) { b->p[at] = v >> 8; b->p[at + 1] = v; }
static uint32_t get_be32(const uint8_t *p) { return (uint32_t)p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3]; }
static uint16_t get_be16(const uint8_t *p) { return (uint16_t)(p[0] << 8 | p[1]); }

/* A request's NAME: the text runs to its NUL (name_len counts characters, not UTF-8 bytes). */
static int get_name(const job *j, size_t *off, char *out, size_t outsz)
{
    if (*off + 4 > (size_t)j->len)
        return -1;
    *off += 4;
    size_t rem = (size_t)j->len - *off, n = strnlen((const char *)j->data + *off, rem);
    if (n >= outsz)
        return -1;
    memcpy(out, j->data + *off, n);
    out[n] = 0;
    *off += (n + 4) & ~(size_t)3;
    return 0;
}

/* ---- device-info.txt ---- */
typedef struct {
    char *keys[128], *vals[128];
    int n;
} info_t;

static void info_load(const module *m, info_t *in)
{
    char path[PATH_MAX], line[1024];
    in->n = 0;
    snprintf(path, sizeof path, "%s/device-info.txt", m->dir);
    FILE *f = fopen(path, "r");
    if (!f)
        return;
    while (in->n < 128 && fgets(line, sizeof line, f)) {
        char *k = line, *eq = strchr(line, '=');
        while (*k == ' ' || *k == '\t')
            k++;
        if (!eq || *k == '#')
            continue;
        char *v = eq + 1, *e = eq;
        while (e > k && (e[-1] == ' ' || e[-1] == '\t'))
            e--;
        *e = 0;
        while (*v == ' ' || *v == '\t')
            v++;
        e = v + strlen(v);
        while (e > v && (e[-1] == '\n' || e[-1] == '\r' || e[-1] == ' ' || e[-1] == '\t'))
            e--;
        *e = 0;
        in->keys[in->n] = strdup(k);
        in->vals[in->n++] = strdup(v);
    }
    fclose(f);
}
static void info_free(info_t *in)
{
    for (int i = 0; i < in->n; i++) {
        free(in->keys[i]);
        free(in->vals[i]);
    }
    in->n = 0;
}
static const char *info_s(const info_t *in, const char *key, const char *def)
{
    for (int i = in->n - 1; i >= 0; i--)
        if (!strcasecmp(in->keys[i], key))
            return in->vals[i];
    return def;
}
static uint32_t info_u(const info_t *in, const char *key, uint32_t def)
{
    const char *v = info_s(in, key, NULL);
    return v && *v ? (uint32_t)strtoul(v, NULL, 0) : def;
}

#define INFO_MANUFACTURER(in) info_s(in, "manufacturer", "Stand-in Phones")
#define INFO_MODEL(in) info_s(in, "model", "SIMPHONE-1")
#define INFO_SW_VER(in) info_s(in, "sw_ver", "1.0.0")
/* functions this phone serves: MEM (address list), KEY, EFS, LCD; never UCS2 (names go as UTF-8) */
#define FUNC_DEFAULT 0x0E80u
#define FUNC_UCS2 0x1000u

/* ---- the phone's own log (phone.log) and LOG_MESSAGE lines ---- */
static void push_log(module *m, int level, int sysid, const char *src, const char *text);

static void phone_event(module *m, int level, int sysid, const char *src, const char *fmt, ...)
{
    char text[1024], path[PATH_MAX], stamp[32];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(text, sizeof text, fmt, ap);
    va_end(ap);
    time_t t = time(NULL);
    struct tm tm;
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime_r(&t, &tm));
    snprintf(path, sizeof path, "%s/phone.log", m->dir);
    FILE *f = fopen(path, "a");
    if (f) {
        fprintf(f, "%s %s\n", stamp, text);
        fclose(f);
    }
    if (level)
        push_log(m, level, sysid, src, text);
}

/* ---- sending (stand-in thread only, never under the lock) ---- */
static int live(module *m, conn *c, unsigned session, int event)
{
    pthread_mutex_lock(&g_lock);
    int ok = !m->done && c->session == session && (event != ET_MESS || (c->state & DEV_CONNECTED));
    pthread_mutex_unlock(&g_lock);
    return ok;
}
static void emit_to(module *m, conn *c, unsigned session, const cp_addr *a, int32_t event, int32_t code,
                    void *data, int32_t len)
{
    static uint8_t none[8];
    if (live(m, c, session, event))
        m->notify(m->user, a, event, code, data ? data : none, len);
}
static void emit(module *m, job *j, int32_t event, int32_t code, void *data, int32_t len)
{
    emit_to(m, j->c, j->session, &j->addr, event, code, data, len);
}
static void reply(module *m, job *j, int32_t code, const buf *b) { emit(m, j, ET_MESS, code, b->p, (int32_t)b->n); }

static void set_state(conn *c, int32_t state)
{
    pthread_mutex_lock(&g_lock);
    c->state = state;
    pthread_mutex_unlock(&g_lock);
}
static void report(module *m, job *j, int32_t state, int32_t proc, int32_t cond, const char *text)
{
    cp_stat st = { state, proc, cond, text ? text : "" };
    set_state(j->c, state);
    emit(m, j, ET_STAT, 0, &st, sizeof st);
}

/* The remote access server's report of a link (CP_PORT_TS, the client being this machine), which
 * RemoteAccessTool lists. It carries the link's state unchanged, so a context it reaches sees no
 * change. */
static void report_ts(module *m, job *j, int32_t proc, int32_t cond)
{
    cp_addr a = j->addr;
    cp_stat st = { j->c->state, proc, cond, "" };
    a.type = PORT_TS;
    if (!a.remoteAddr)
        a.remoteAddr = 0x7F000001u;
    emit_to(m, j->c, j->session, &a, ET_STAT, 0, &st, sizeof st);
}

static void push_log(module *m, int level, int sysid, const char *src, const char *text)
{
    struct { conn *c; unsigned session; cp_addr addr; uint16_t mask[4]; } to[16];
    int n = 0;
    pthread_mutex_lock(&g_lock);
    for (conn *c = m->conns; c && n < 16; c = c->next)
        if (c->state & DEV_CONNECTED) {
            to[n].c = c;
            to[n].session = c->session;
            to[n].addr = c->addr;
            memcpy(to[n++].mask, c->log_mask, sizeof c->log_mask);
        }
    pthread_mutex_unlock(&g_lock);
    if (!*text)
        return;
    size_t len = strlen(text) + 1;
    for (int i = 0; i < n; i++)
        for (int s = 1; s <= 3; s++) {
            if (!(to[i].mask[s] & level))
                continue;
            buf b = { 0 };
            b_be16(&b, s);
            b_be16(&b, level);
            b_be32(&b, (uint32_t)time(NULL));
            if (s != 3) {
                b_be32(&b, (uint32_t)len);
                b_put(&b, text, len);
            } else {                    /* DIAGEXT: code 0 always with a non-zero sysmask */
                b_be32(&b, 44 + (uint32_t)len);
                b_be16(&b, 0);
                b_be16(&b, sysid);
                b_be32(&b, level);
                b_text(&b, src, 32);
                b_be16(&b, 0);
                b_be16(&b, (uint16_t)len);
                b_put(&b, text, len);
            }
            emit_to(m, to[i].c, to[i].session, &to[i].addr, ET_MESS, DCP_LOG_MESSAGE, b.p, (int32_t)b.n);
            free(b.p);
        }
}

/* ---- the phone folder ---- */
static int phone_present(const module *m)
{
    struct stat st;
    return stat(m->dir, &st) == 0 && S_ISDIR(st.st_mode);
}

/* A path of the phone's file system mapped into efs/; ".." is refused. */
static int efs_path(const module *m, const char *dev, char *out)
{
    int n = snprintf(out, PATH_MAX, "%s/efs", m->dir);
    const char *p = dev;
    while (*p) {
        while (*p == '/')
            p++;
        const char *e = p;
        while (*e && *e != '/')
            e++;
        size_t k = (size_t)(e - p);
        if (k == 2 && p[0] == '.' && p[1] == '.')
            return -1;
        if (k && !(k == 1 && *p == '.')) {
            if (n + 1 + k >= PATH_MAX)
                return -1;
            out[n++] = '/';
            memcpy(out + n, p, k);
            out[n += (int)k] = 0;
        }
        p = e;
    }
    return 0;
}
static int is_root(const char *dev)
{
    for (; *dev; dev++)
        if (*dev != '/' && *dev != '.')
            return 0;
    return 1;
}

static uint8_t *read_file(const char *path, uint32_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f)
        return NULL;
    buf b = { 0 };
    uint8_t tmp[8192];
    size_t k;
    while ((k = fread(tmp, 1, sizeof tmp, f)) > 0)
        b_put(&b, tmp, k);
    fclose(f);
    *len = (uint32_t)b.n;
    return b.p ? b.p : calloc(1, 1);
}

/* ---- DCP requests ---- */
static void efs_status(module *m, job *j, int ok)
{
    buf b = { 0 };
    b_u8(&b, (uint8_t)j->code);
    b_u8(&b, ok ? 0 : 1);
    reply(m, j, DCP_EFS_STATUS, &b);
    free(b.p);
}

static void h_dev_info(module *m, job *j)
{
    info_t in;
    info_load(m, &in);
    buf b = { 0 };
    char number[16] = { 0 };
    b_be32(&b, info_u(&in, "hw_capability_mask", 0x02));
    b_be32(&b, info_u(&in, "hw_sys_mode", 3));
    b_be32(&b, info_u(&in, "hw_ver", 1));
    b_text(&b, info_s(&in, "cpu_name", "ARM"), 16);
    b_be32(&b, info_u(&in, "cpu_mclk_khz", 208000));
    b_be32(&b, info_u(&in, "ram_size", 32u << 20));
    b_text(&b, info_s(&in, "nand_name", "NAND"), 32);
    b_be32(&b, info_u(&in, "nand_page_size", 2048));
    b_be32(&b, info_u(&in, "nand_block_size", 128u << 10));
    b_be32(&b, info_u(&in, "nand_block_cnt", 1024));
    b_text(&b, info_s(&in, "nor_name", ""), 32);
    b_be32(&b, info_u(&in, "nor_page_size", 0));
    b_be32(&b, info_u(&in, "nor_block_size", 0));
    b_be32(&b, info_u(&in, "nor_block_cnt", 0));
    b_text(&b, info_s(&in, "os_name", "REX"), 16);
    b_be16(&b, (uint16_t)info_u(&in, "os_ver", 1));
    b_be16(&b, (uint16_t)info_u(&in, "fw_ver", 1));
    b_be32(&b, info_u(&in, "pdk_ver", 1));
    b_text(&b, INFO_MODEL(&in), 32);
    b_text(&b, INFO_SW_VER(&in), 128);
    b_text(&b, info_s(&in, "build_ver", "1"), 32);
    b_text(&b, info_s(&in, "build_date", "2000-01-01"), 16);
    b_text(&b, info_s(&in, "build_time", "00:00:00"), 12);
    b_be32(&b, info_u(&in, "esn", 0));
    strncpy(number, info_s(&in, "number", ""), sizeof number);
    b_put(&b, number, sizeof number);
    b_be32(&b, info_u(&in, "eda_func_mask", FUNC_DEFAULT) & ~FUNC_UCS2);
    b_text(&b, info_s(&in, "app_path", "/"), 128);
    phone_event(m, 0, 0, "", "device info asked: %s %s", INFO_MANUFACTURER(&in), INFO_MODEL(&in));
    reply(m, j, DCP_DEV_INFO, &b);
    free(b.p);
    info_free(&in);
}

static void h_log_setup(module *m, job *j)
{
    if (j->len < 4)
        return;
    uint16_t s = get_be16(j->data), mask = get_be16(j->data + 2);
    if (s >= 1 && s <= 3)
        j->c->log_mask[s] = mask;
    phone_event(m, 0, 0, "", "log stream %u level mask 0x%04X", s, mask);
}

static void h_log_filter(module *m, job *j)
{
    if (j->len >= 4)
        phone_event(m, 0, 0, "", "log filter %s type %u, %u entries", j->data[0] ? "add" : "reset", j->data[1],
                    j->data[2]);
}

/* Memory: the framebuffer holds the last captured image; the rest of the address space reads 0.
 * Blocks go in replies of at most 1024 bytes (one block at least), numbered 0, 1, ... 0xFFFF (last). */
static void h_mem_addrlist(module *m, job *j)
{
    if (j->len < 8)
        return;
    uint32_t handle = get_be32(j->data), num = get_be32(j->data + 4);
    if (num > ((uint32_t)j->len - 8) / 8)
        num = ((uint32_t)j->len - 8) / 8;
    buf b = { 0 };
    uint16_t msg_no = 0, in_msg = 0;
    for (uint32_t i = 0; i < num; i++) {
        uint32_t addr = get_be32(j->data + 8 + i * 8), len = get_be32(j->data + 12 + i * 8);
        if (len > 64 * 1024)
            len = 64 * 1024;
        if (in_msg && b.n + 8 + ((len + 3) & ~3u) > DCP_MSG_MAX_LENGTH) {
            b_set_be16(&b, 4, msg_no++);
            b_set_be16(&b, 6, in_msg);
            reply(m, j, DCP_MEM_ADDRLIST, &b);
            b.n = in_msg = 0;
        }
        if (!b.n) {
            b_be32(&b, handle);
            b_zero(&b, 4);
        }
        b_be32(&b, addr);
        b_be32(&b, len);
        for (uint32_t k = 0; k < len; k++) {
            uint32_t at = addr + k - FB_ADDR;
            b_u8(&b, addr + k >= FB_ADDR && at < m->fb_len ? m->fb[at] : 0);
        }
        b_zero(&b, ((len + 3) & ~3u) - len);
        in_msg++;
    }
    if (!b.n) {
        b_be32(&b, handle);
        b_zero(&b, 4);
    }
    b_set_be16(&b, 4, DCP_MSG_LAST);
    b_set_be16(&b, 6, in_msg);
    reply(m, j, DCP_MEM_ADDRLIST, &b);
    free(b.p);
}

/* ---- keys ---- */
static const char *const key_names[0x40] = {
    "KEY_0", "KEY_1", "KEY_2", "KEY_3", "KEY_4", "KEY_5", "KEY_6", "KEY_7", "KEY_8", "KEY_9",
    "KEY_F1", "KEY_F2", "KEY_F3", "KEY_F4", "KEY_F5", "KEY_F6", "KEY_STAR", "KEY_POUND", "KEY_SEND",
    "KEY_END", "KEY_CLR", "KEY_UP", "KEY_DOWN", "KEY_LEFT", "KEY_RIGHT", "KEY_CENTER", "KEY_FLIP_OPEN",
    "KEY_FLIP_CLOSE", NULL, NULL, NULL, NULL,
    "KEY_A", "KEY_B", "KEY_C", "KEY_D", "KEY_E", "KEY_F", "KEY_G", "KEY_H", "KEY_I", "KEY_J", "KEY_K",
    "KEY_L", "KEY_M", "KEY_N", "KEY_O", "KEY_P", "KEY_Q", "KEY_R", "KEY_S", "KEY_T", "KEY_U", "KEY_V",
    "KEY_W", "KEY_X", "KEY_Y", "KEY_Z", "KEY_FUNC", "KEY_SHIFT", "KEY_SYM", "KEY_DELETE", "KEY_SPACE",
    "KEY_ENTER"
};

/* The user keys (codes 0x40 + n) are the comma-separated names of "user_keys". */
static int user_keys(const info_t *in, char names[][32], int max)
{
    const char *s = info_s(in, "user_keys", "CAMERA,VOLUME_UP,VOLUME_DOWN");
    int n = 0;
    while (*s && n < max) {
        while (*s == ' ' || *s == ',')
            s++;
        size_t k = strcspn(s, ",");
        size_t t = k;
        while (t && s[t - 1] == ' ')
            t--;
        if (t) {
            snprintf(names[n], 32, "%.*s", (int)(t < 31 ? t : 31), s);
            n++;
        }
        s += k;
    }
    return n;
}

static void h_sys_keymap(module *m, job *j)
{
    info_t in;
    char names[64][32];
    info_load(m, &in);
    int n = user_keys(&in, names, 64);
    buf b = { 0 };
    b_be32(&b, info_u(&in, "keys_standard", 0x0FFFFFFF));
    b_be32(&b, info_u(&in, "keys_extended", 0xFFFFFFFF));
    b_be32(&b, (uint32_t)n);
    for (int i = 0; i < n; i++) {
        b_u8(&b, (uint8_t)(0x40 + i));
        b_text(&b, names[i], 31);
    }
    reply(m, j, DCP_SYS_KEYMAP, &b);
    free(b.p);
    info_free(&in);
}

static void h_sys_key(module *m, job *j)
{
    static const char *const events[] = { "event 0", "press", "long press", "down", "up" };
    if (j->len < 4)
        return;
    uint8_t ev = j->data[0], key = j->data[1];
    uint16_t delay = get_be16(j->data + 2);
    info_t in;
    char names[64][32], name[40];
    info_load(m, &in);
    int users = user_keys(&in, names, 64);
    uint32_t std = info_u(&in, "keys_standard", 0x0FFFFFFF), ext = info_u(&in, "keys_extended", 0xFFFFFFFF);
    int known = (key < 0x20 && (std >> key & 1) && key_names[key]) ||
                (key >= 0x20 && key < 0x40 && (ext >> (key - 0x20) & 1)) || (key >= 0x40 && key < 0x40 + users);
    if (key < 0x40 && key_names[key])
        snprintf(name, sizeof name, "%s", key_names[key]);
    else if (key >= 0x40 && key < 0x40 + users)
        snprintf(name, sizeof name, "%s", names[key - 0x40]);
    const char *what = ev <= 4 ? events[ev] : "event ?";
    char after[32] = "";
    if (delay)
        snprintf(after, sizeof after, " after %u ms", delay);
    if (known)
        phone_event(m, LVL_INFO, SYS_KEYPAD, "keypad", "key %s %s (0x%02X)%s", what, name, key, after);
    else
        phone_event(m, LVL_WARNING, SYS_KEYPAD, "keypad", "key %s 0x%02X ignored: not on this phone", what, key);
    /* the phone reports the key event it handled; a key it lacks comes back as 0xFF */
    uint8_t echo[4] = { ev, known ? key : 0xFF, j->data[2], j->data[3] };
    buf b = { echo, 4, 4 };
    reply(m, j, DCP_SYS_KEY, &b);
    info_free(&in);
}

/* ---- screen ---- */
static int png_size(const uint8_t *p, uint32_t n, uint16_t *w, uint16_t *h, uint16_t *bpp)
{
    static const uint8_t sig[8] = { 0x89, 'P', 'N', 'G', '\r', '\n', 0x1A, '\n' };
    static const uint8_t channels[7] = { 1, 0, 3, 1, 2, 0, 4 };
    if (n < 26 || memcmp(p, sig, 8) || memcmp(p + 12, "IHDR", 4))
        return -1;
    *w = (uint16_t)get_be32(p + 16);
    *h = (uint16_t)get_be32(p + 20);
    *bpp = (uint16_t)(p[24] * (p[25] < 7 ? channels[p[25]] : 0));
    return 0;
}

static uint32_t crc32_of(const uint8_t *p, uint32_t n)
{
    uint32_t c = 0xFFFFFFFFu;
    for (uint32_t i = 0; i < n; i++) {
        c ^= p[i];
        for (int k = 0; k < 8; k++)
            c = c >> 1 ^ (0xEDB88320u & -(c & 1));
    }
    return ~c;
}

static uint8_t *screen_png(module *m, uint32_t *len)
{
    char path[PATH_MAX];
    snprintf(path, sizeof path, "%s/screen.png", m->dir);
    return read_file(path, len);
}

static void h_lcd_info(module *m, job *j)
{
    uint32_t n = 0;
    uint16_t w = 0, h = 0, bpp = 0;
    uint8_t *png = screen_png(m, &n);
    if (png)
        png_size(png, n, &w, &h, &bpp);
    free(png);
    buf b = { 0 };
    b_be32(&b, LCD_PNG | LCD_JPG);
    b_be32(&b, 1);
    b_be32(&b, LCD_ID);
    b_be16(&b, 0x0101);                 /* primary display, touch screen (bit 8) */
    b_be16(&b, bpp);
    b_be16(&b, w);
    b_be16(&b, h);
    b_be32(&b, FB_ADDR);
    b_text(&b, "Main display", 32);
    reply(m, j, DCP_LCD_INFO, &b);
    free(b.p);
}

static void h_lcd_capture(module *m, job *j)
{
    if (j->len < 8)
        return;
    uint32_t id = get_be32(j->data), mode = get_be32(j->data + 4), n = 0;
    uint8_t *png = screen_png(m, &n);
    free(m->fb);
    m->fb = png;
    m->fb_len = png ? n : 0;
    uint32_t crc = png ? crc32_of(png, n) : 0;
    /* the image goes out as it is stored, for PNG and JPG alike; CRC-only and other codecs send none */
    uint32_t size = (mode == LCD_PNG || mode == LCD_JPG) ? m->fb_len : 0;
    phone_event(m, LVL_DEBUG, SYS_LCD, "lcd", "screen capture display %u mode %u: %u bytes", id, mode, size);
    buf b = { 0 };
    b_be32(&b, id);
    b_be32(&b, mode);
    b_be32(&b, crc);
    b_be32(&b, FB_ADDR);
    b_be32(&b, size);
    reply(m, j, DCP_LCD_CAPTURE, &b);
    free(b.p);
}

static void h_lcd_pointing(module *m, job *j)
{
    static const char *const actions[] = { "down", "up", "move", "long press" };
    if (j->len < 12)
        return;
    uint32_t id = get_be32(j->data), action = get_be32(j->data + 4);
    phone_event(m, LVL_INFO, SYS_LCD, "lcd", "touch %s x=%u y=%u display %u", action < 4 ? actions[action] : "?",
                get_be16(j->data + 8), get_be16(j->data + 10), id);
}

/* ---- EFS ---- */
static uint32_t clamp32(unsigned long long v) { return v > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)v; }

static void b_file_info(buf *b, uint32_t handle, const struct stat *st, const char *name)
{
    b_be32(b, handle);
    b_be32(b, clamp32((unsigned long long)st->st_size));
    b_u8(b, st->st_mode & S_IWUSR ? 1 : 2);        /* RW or R */
    b_u8(b, 1);                                     /* bufferable */
    b_u8(b, 1);                                     /* cleanup: close */
    b_u8(b, st->st_nlink > 255 ? 255 : (uint8_t)st->st_nlink);
    b_be32(b, (uint32_t)st->st_mode);
    b_be32(b, (uint32_t)st->st_ctime);
    b_be32(b, (uint32_t)st->st_mtime);
    b_be32(b, (uint32_t)st->st_atime);
    b_name(b, name);
}

static void h_efs_info(module *m, job *j)
{
    char path[PATH_MAX];
    struct statvfs v;
    efs_path(m, "/", path);
    if (statvfs(path, &v) != 0) {
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "efs info failed: %s", strerror(errno));
        efs_status(m, j, 0);
        return;
    }
    buf b = { 0 };
    b_be32(&b, 1);                                  /* FLASH */
    b_be32(&b, clamp32(v.f_bsize));
    b_be32(&b, clamp32(v.f_blocks));
    b_be32(&b, clamp32(v.f_bfree));
    b_be32(&b, clamp32(v.f_bavail));
    b_be32(&b, clamp32(v.f_files));
    b_be32(&b, clamp32(v.f_ffree));
    b_be32(&b, (uint32_t)v.f_fsid);
    b_be32(&b, EFS_PATH_NAME_LEN);
    reply(m, j, DCP_EFS_INFO, &b);
    free(b.p);
}

static int no_dots(const struct dirent *d) { return strcmp(d->d_name, ".") && strcmp(d->d_name, ".."); }

static void count_entries(const char *dir, uint16_t *dirs, uint16_t *files)
{
    *dirs = *files = 0;
    DIR *d = opendir(dir);
    struct dirent *e;
    char p[PATH_MAX];
    struct stat st;
    while (d && (e = readdir(d)))
        if (no_dots(e) && snprintf(p, sizeof p, "%s/%s", dir, e->d_name) < (int)sizeof p && lstat(p, &st) == 0) {
            if (S_ISDIR(st.st_mode))
                (*dirs)++;
            else if (S_ISREG(st.st_mode))
                (*files)++;
        }
    if (d)
        closedir(d);
}

/* DIRLIST / FILELIST: parent echoed verbatim, bare child names, replies of at most 1024 bytes
 * (one entry at least) numbered 0, 1, ... 0xFFFF (last). */
static void h_efs_list(module *m, job *j)
{
    char dev[PATH_MAX], path[PATH_MAX], p[PATH_MAX];
    size_t off = 0;
    struct dirent **ents = NULL;
    int dirs = j->code == DCP_EFS_DIRLIST, n;
    if (get_name(j, &off, dev, sizeof dev) || efs_path(m, dev, path) ||
        (n = scandir(path, &ents, no_dots, alphasort)) < 0) {
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "list %s failed: no such folder", dev);
        efs_status(m, j, 0);
        return;
    }
    buf b = { 0 }, e = { 0 };
    uint16_t msg_no = 0, in_msg = 0, listed = 0;
    for (int i = 0; i < n; i++) {
        struct stat st;
        e.n = 0;
        snprintf(p, sizeof p, "%s/%s", path, ents[i]->d_name);
        if (lstat(p, &st) == 0 && dirs && S_ISDIR(st.st_mode)) {
            uint16_t nd, nf;
            count_entries(p, &nd, &nf);
            b_be16(&e, nd);
            b_be16(&e, nf);
            b_name(&e, ents[i]->d_name);
        } else if (lstat(p, &st) == 0 && !dirs && S_ISREG(st.st_mode))
            b_file_info(&e, 0, &st, ents[i]->d_name);
        free(ents[i]);
        if (!e.n)
            continue;
        if (in_msg && b.n + e.n > DCP_MSG_MAX_LENGTH) {
            b_set_be16(&b, 0, msg_no++);
            b_set_be16(&b, 2, in_msg);
            reply(m, j, j->code, &b);
            b.n = in_msg = 0;
        }
        if (!b.n) {
            b_zero(&b, 4);
            b_name(&b, dev);
        }
        b_put(&b, e.p, e.n);
        in_msg++;
        listed++;
    }
    if (!b.n) {
        b_zero(&b, 4);
        b_name(&b, dev);
    }
    b_set_be16(&b, 0, DCP_MSG_LAST);
    b_set_be16(&b, 2, in_msg);
    reply(m, j, j->code, &b);
    free(ents);
    free(b.p);
    free(e.p);
    phone_event(m, LVL_DEBUG, SYS_EFS, "efs", "list %s %s: %u", dirs ? "folders" : "files", dev, listed);
}

static void h_efs_fileinfo(module *m, job *j)
{
    char dev[PATH_MAX], path[PATH_MAX];
    size_t off = 28;
    struct stat st;
    if (j->len < 28 || get_name(j, &off, dev, sizeof dev) || efs_path(m, dev, path) || stat(path, &st) != 0) {
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "file info failed: no such entry %s", j->len >= 28 ? dev : "");
        efs_status(m, j, 0);
        return;
    }
    uint32_t handle = get_be32(j->data);
    if (handle == 2) {          /* set: attributes and times */
        uint8_t attr = j->data[8];
        uint32_t mt = get_be32(j->data + 20), at = get_be32(j->data + 24);
        int ok = 1;
        if (attr == 1 || attr == 2)
            ok = chmod(path, attr == 1 ? (st.st_mode | S_IWUSR) & 07777 : st.st_mode & 07777 & ~0222) == 0;
        if (mt || at) {
            struct timespec ts[2] = { { at, at ? 0 : UTIME_OMIT }, { mt, mt ? 0 : UTIME_OMIT } };
            ok = utimensat(AT_FDCWD, path, ts, 0) == 0 && ok;
        }
        stat(path, &st);
        phone_event(m, ok ? LVL_NOTICE : LVL_WARNING, SYS_EFS, "efs", "file info set %s %s", dev, ok ? "ok" : "failed");
        if (!ok) {
            efs_status(m, j, 0);
            return;
        }
    }
    buf b = { 0 };
    b_file_info(&b, handle, &st, dev);
    reply(m, j, DCP_EFS_FILEINFO, &b);
    free(b.p);
}

static int rm_entry(const char *p, const struct stat *st, int flag, struct FTW *f)
{
    (void)st; (void)flag; (void)f;
    return remove(p);
}

/* MKDIR, RMDIR (with its content), DELETE (a file): EFS_STATUS 0 done, 1 failed */
static void h_efs_change(module *m, job *j)
{
    static const char *const what[] = { "create folder", "delete folder", "rename folder", "", "", "delete file",
                                         "rename file" };
    char dev[PATH_MAX], new_dev[PATH_MAX] = "", path[PATH_MAX], new_path[PATH_MAX];
    size_t off = 0;
    struct stat st;
    int renaming = j->code == DCP_EFS_DIRRENAME || j->code == DCP_EFS_FILEMOVE, ok = 0, err = EINVAL;
    if (!get_name(j, &off, dev, sizeof dev) && !efs_path(m, dev, path) && !is_root(dev) &&
        (!renaming ||
         (!get_name(j, &off, new_dev, sizeof new_dev) && !efs_path(m, new_dev, new_path) && !is_root(new_dev)))) {
        switch (j->code) {
        case DCP_EFS_DIRCREATE:
            ok = mkdir(path, 0755) == 0;
            break;
        case DCP_EFS_DIRDELETE:
            ok = lstat(path, &st) == 0 && (S_ISDIR(st.st_mode) || (errno = ENOTDIR, 0)) &&
                 nftw(path, rm_entry, 16, FTW_DEPTH | FTW_PHYS) == 0;
            break;
        case DCP_EFS_FILEDELETE:
            ok = lstat(path, &st) == 0 && (!S_ISDIR(st.st_mode) || (errno = EISDIR, 0)) && unlink(path) == 0;
            break;
        default:
            ok = rename(path, new_path) == 0;
            break;
        }
        err = errno;
    }
    const char *w = what[j->code - DCP_EFS_DIRCREATE];
    if (ok)
        phone_event(m, LVL_NOTICE, SYS_EFS, "efs", "%s %s%s%s done", w, dev, renaming ? " to " : "", new_dev);
    else
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "%s %s%s%s failed: %s", w, dev, renaming ? " to " : "", new_dev,
                    strerror(err));
    efs_status(m, j, ok);
}

static transfer *find_transfer(conn *c, uint32_t handle, int unlink_it)
{
    for (transfer **t = &c->transfers; *t; t = &(*t)->next)
        if ((*t)->handle == handle) {
            transfer *x = *t;
            if (unlink_it)
                *t = x->next;
            return x;
        }
    return NULL;
}
static void end_transfer(module *m, conn *c, transfer *t, const char *how, int remove_file)
{
    find_transfer(c, t->handle, 1);
    close(t->fd);
    if (remove_file)
        unlink(t->path);
    phone_event(m, *how == 'd' ? LVL_NOTICE : LVL_WARNING, SYS_EFS, "efs", "%s %s %s (%u bytes)",
                t->upload ? "upload" : "download", t->dev, how, t->size);
    free(t);
}
static void send_ack(module *m, job *j, uint32_t handle, uint32_t param, int32_t code)
{
    buf b = { 0 };
    b_be32(&b, handle);
    b_be32(&b, param);
    reply(m, j, code, &b);
    free(b.p);
}

/* download: FILEGET -> FILEINFO {handle, size}; ACK {handle, offset} -> FILEDATA chunk */
static void h_efs_fileget(module *m, job *j)
{
    char dev[PATH_MAX], path[PATH_MAX];
    size_t off = 4;
    struct stat st;
    int fd = -1;
    if (j->len < 4 || get_name(j, &off, dev, sizeof dev) || efs_path(m, dev, path) ||
        (fd = open(path, O_RDONLY)) < 0 || fstat(fd, &st) != 0 || !S_ISREG(st.st_mode)) {
        if (fd >= 0)
            close(fd);
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "download %s failed: no such file", j->len >= 4 ? dev : "");
        efs_status(m, j, 0);
        return;
    }
    uint32_t handle = get_be32(j->data);
    transfer *old = find_transfer(j->c, handle, 0);
    if (old)
        end_transfer(m, j->c, old, "replaced", old->upload);
    transfer *t = calloc(1, sizeof *t);
    t->handle = handle;
    t->fd = fd;
    t->size = clamp32((unsigned long long)st.st_size);
    snprintf(t->path, sizeof t->path, "%s", path);
    snprintf(t->dev, sizeof t->dev, "%s", dev);
    t->next = j->c->transfers;
    j->c->transfers = t;
    phone_event(m, LVL_DEBUG, SYS_EFS, "efs", "download %s started", dev);
    buf b = { 0 };
    b_file_info(&b, handle, &st, dev);
    reply(m, j, DCP_EFS_FILEINFO, &b);
    free(b.p);
}

static void h_efs_fileack(module *m, job *j)
{
    if (j->len < 8)
        return;
    uint32_t handle = get_be32(j->data), offset = get_be32(j->data + 4);
    transfer *t = find_transfer(j->c, handle, 0);
    if (!t || t->upload) {
        efs_status(m, j, 0);
        return;
    }
    if (offset >= t->size) {
        end_transfer(m, j->c, t, "done", 0);
        return;
    }
    uint8_t data[EFS_CHUNK];
    uint32_t want = t->size - offset < EFS_CHUNK ? t->size - offset : EFS_CHUNK;
    ssize_t got = pread(t->fd, data, want, offset);
    if (got <= 0) {
        end_transfer(m, j->c, t, "aborted: read failed", 0);
        send_ack(m, j, handle, 0, DCP_EFS_FILEABORT);
        return;
    }
    buf b = { 0 };
    b_be32(&b, handle);
    b_be32(&b, offset);
    b_be32(&b, (uint32_t)got);
    b_put(&b, data, (size_t)got);
    if (offset + (uint32_t)got >= t->size)
        end_transfer(m, j->c, t, "done", 0);
    reply(m, j, DCP_EFS_FILEDATA, &b);
    free(b.p);
}

/* upload: FILEPUT -> ACK {handle, 0}; FILEDATA -> ACK {handle, offset + length} */
static void h_efs_fileput(module *m, job *j)
{
    char dev[PATH_MAX], path[PATH_MAX];
    size_t off = 28;
    int fd = -1;
    if (j->len < 28 || get_name(j, &off, dev, sizeof dev) || efs_path(m, dev, path) || is_root(dev) ||
        (fd = open(path, O_WRONLY | O_CREAT | O_TRUNC, 0644)) < 0) {
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "upload %s failed: %s", j->len >= 28 ? dev : "",
                    fd < 0 ? strerror(errno) : "bad path");
        efs_status(m, j, 0);
        return;
    }
    uint32_t handle = get_be32(j->data);
    transfer *old = find_transfer(j->c, handle, 0);
    if (old)
        end_transfer(m, j->c, old, "replaced", old->upload);
    transfer *t = calloc(1, sizeof *t);
    t->handle = handle;
    t->fd = fd;
    t->upload = 1;
    t->size = get_be32(j->data + 4);
    snprintf(t->path, sizeof t->path, "%s", path);
    snprintf(t->dev, sizeof t->dev, "%s", dev);
    t->next = j->c->transfers;
    j->c->transfers = t;
    phone_event(m, LVL_DEBUG, SYS_EFS, "efs", "upload %s started", dev);
    if (!t->size)
        end_transfer(m, j->c, t, "done", 0);
    send_ack(m, j, handle, 0, DCP_EFS_FILEACK);
}

static void h_efs_filedata(module *m, job *j)
{
    if (j->len < 12)
        return;
    uint32_t handle = get_be32(j->data), offset = get_be32(j->data + 4), len = get_be32(j->data + 8);
    transfer *t = find_transfer(j->c, handle, 0);
    if (!t || !t->upload || len > (uint32_t)j->len - 12) {
        efs_status(m, j, 0);
        return;
    }
    if (pwrite(t->fd, j->data + 12, len, offset) != (ssize_t)len) {
        end_transfer(m, j->c, t, "aborted: write failed", 1);
        send_ack(m, j, handle, 0, DCP_EFS_FILEABORT);
        return;
    }
    if (offset + len >= t->size)
        end_transfer(m, j->c, t, "done", 0);
    send_ack(m, j, handle, offset + len, DCP_EFS_FILEACK);
}

static void h_efs_fileabort(module *m, job *j)
{
    if (j->len < 4)
        return;
    transfer *t = find_transfer(j->c, get_be32(j->data), 0);
    if (t)
        end_transfer(m, j->c, t, "aborted by the program", t->upload);
}

/* DIRENTRY: the folder and everything below it, named by their paths from the file system's root
 * ("docs/sub/a.txt"); "" ends the list. */
typedef struct {
    buf names;                    /* NUL-separated */
    int count;
} namelist;

static void walk(const char *path, const char *rel, namelist *dirs, namelist *files, int depth)
{
    struct dirent **ents;
    int n = depth < 32 ? scandir(path, &ents, no_dots, alphasort) : -1;
    for (int i = 0; i < n; i++) {
        char p[PATH_MAX], r[PATH_MAX];
        struct stat st;
        if (snprintf(p, sizeof p, "%s/%s", path, ents[i]->d_name) < (int)sizeof p &&
            snprintf(r, sizeof r, "%s%s%s", rel, *rel ? "/" : "", ents[i]->d_name) < (int)sizeof r &&
            lstat(p, &st) == 0) {
            if (S_ISDIR(st.st_mode)) {
                b_put(&dirs->names, r, strlen(r) + 1);
                dirs->count++;
                walk(p, r, dirs, files, depth + 1);
            } else if (S_ISREG(st.st_mode)) {
                b_put(&files->names, r, strlen(r) + 1);
                files->count++;
            }
        }
        free(ents[i]);
    }
    if (n >= 0)
        free(ents);
}

static void send_entries(module *m, job *j, uint32_t handle, int32_t code, const namelist *l)
{
    const char *s = (const char *)l->names.p;
    for (int i = 0; i < l->count; i++, s += strlen(s) + 1) {
        buf b = { 0 };
        b_be32(&b, handle);
        b_name(&b, s);
        reply(m, j, code, &b);
        free(b.p);
    }
}

static void h_efs_direntry(module *m, job *j)
{
    char dev[PATH_MAX], path[PATH_MAX];
    size_t off = 4;
    struct stat st;
    if (j->len < 4 || get_name(j, &off, dev, sizeof dev)) {
        efs_status(m, j, 0);
        return;
    }
    uint32_t handle = get_be32(j->data);
    if (!*dev) {
        buf b = { 0 };
        b_be32(&b, handle);
        b_name(&b, "");
        emit(m, j, ET_MESS, DCP_EFS_FILEENTRY, b.p, (int32_t)b.n);
        free(b.p);
        return;
    }
    if (efs_path(m, dev, path) || stat(path, &st) != 0 || !S_ISDIR(st.st_mode)) {
        phone_event(m, LVL_WARNING, SYS_EFS, "efs", "folder tree %s failed: no such folder", dev);
        efs_status(m, j, 0);
        return;
    }
    namelist dirs = { { 0 }, 0 }, files = { { 0 }, 0 };
    char root[PATH_MAX], *base = "";
    if (!is_root(dev)) {
        efs_path(m, "/", root);
        base = path + strlen(root) + 1;
        b_put(&dirs.names, base, strlen(base) + 1);
        dirs.count++;
    }
    walk(path, base, &dirs, &files, 0);
    phone_event(m, LVL_DEBUG, SYS_EFS, "efs", "folder tree %s: %d folders, %d files", dev, dirs.count, files.count);
    send_entries(m, j, handle, DCP_EFS_DIRENTRY, &dirs);
    send_entries(m, j, handle, DCP_EFS_FILEENTRY, &files);
    free(dirs.names.p);
    free(files.names.p);
}

/* ---- Java debugging: JAVA_KDWPPKT chunks, the vendor commands, the JVM's JDWP agent ---- */
#define KDWP_CHUNK 500                /* payload bytes per 0xA0 chunk at most */
#define JDWP_HEADER 11
#define JDWP_MAX (1024 * 1024)
#define JDWP_REPLY 0x80
#define JDWP_OWN_ID 0x80000001u       /* this side's own command to the JVM; the debugger counts from 1 */
enum { JDWP_NOT_IMPLEMENTED = 99, JDWP_VM_DEAD = 112 };
enum { KDWP_VENDOR = 128, KDWP_HANDSHAKE = 1 };
static const char jdwp_handshake[14] = "JDWP-Handshake";

typedef struct jvm_link {         /* one connection to the JVM; the worker and its reader each hold it */
    int fd, refs, eof;
} jvm_link;

typedef struct {
    jvm_link *l;
    conn *c;
    unsigned gen, session;
} jvm_reader_arg;

static uint32_t g_pktn;           /* pktn of the packets sent to the program; never repeats in a process */
static unsigned g_gen;

static void jvm_release(jvm_link *l)
{
    pthread_mutex_lock(&g_lock);
    int last = --l->refs == 0;
    pthread_mutex_unlock(&g_lock);
    if (last) {
        close(l->fd);
        free(l);
    }
}

static void jvm_drop(conn *c)     /* worker only: ends the JVM connection; the reader sees its end */
{
    if (!c->jvm)
        return;
    shutdown(c->jvm->fd, SHUT_RDWR);
    jvm_release(c->jvm);
    c->jvm = NULL;
}

static int send_all(int fd, const uint8_t *p, size_t n)
{
    while (n) {
        ssize_t k = send(fd, p, n, MSG_NOSIGNAL);
        if (k <= 0) {
            if (k < 0 && errno == EINTR)
                continue;
            return -1;
        }
        p += k;
        n -= (size_t)k;
    }
    return 0;
}

static int recv_all(int fd, uint8_t *p, size_t n)
{
    while (n) {
        ssize_t k = recv(fd, p, n, 0);
        if (k <= 0) {
            if (k < 0 && errno == EINTR)
                continue;
            return -1;
        }
        p += k;
        n -= (size_t)k;
    }
    return 0;
}

/* One whole JDWP packet, its length prefix included; NULL at the end or on a bad length. */
static uint8_t *jdwp_read(int fd, uint32_t *len)
{
    uint8_t h[4];
    if (recv_all(fd, h, 4))
        return NULL;
    uint32_t n = get_be32(h);
    if (n < JDWP_HEADER || n > JDWP_MAX)
        return NULL;
    uint8_t *p = malloc(n);
    if (!p)
        return NULL;
    memcpy(p, h, 4);
    if (recv_all(fd, p + 4, n - 4)) {
        free(p);
        return NULL;
    }
    *len = n;
    return p;
}

/* Queues a packet from the JVM for the worker; 0 when its module or session is gone. */
static int post_relay(unsigned gen, conn *c, unsigned session, uint8_t *p, uint32_t n)
{
    job *j = calloc(1, sizeof *j);
    if (!j)
        return 0;
    pthread_mutex_lock(&g_lock);
    module *m = g_mod;
    if (!m || m->gen != gen || c->session != session || !(c->state & DEV_CONNECTED)) {
        pthread_mutex_unlock(&g_lock);
        free(j);
        return 0;
    }
    j->kind = JOB_RELAY;
    j->addr = c->addr;
    j->c = c;
    j->session = session;
    j->data = p;
    j->len = (int32_t)n;
    if (m->tail)
        m->tail->next = j;
    else
        m->head = j;
    m->tail = j;
    pthread_cond_signal(&m->cond);
    pthread_mutex_unlock(&g_lock);
    return 1;
}

static void *jvm_reader(void *arg)
{
    jvm_reader_arg *r = arg;
    uint8_t *p;
    uint32_t n;
    while ((p = jdwp_read(r->l->fd, &n)))
        if (!post_relay(r->gen, r->c, r->session, p, n)) {
            free(p);
            break;
        }
    pthread_mutex_lock(&g_lock);
    r->l->eof = 1;
    pthread_mutex_unlock(&g_lock);
    jvm_release(r->l);
    free(r);
    return NULL;
}

/* One JDWP packet to the program: chunks of at most 500 bytes under one new pktn, the last seqn 0xFFFF. */
static void kdwp_send(module *m, job *j, const uint8_t *p, uint32_t n)
{
    uint32_t pktn;
    do      /* the program's "no packet yet" value is 0xFFFFFFFF: never use it */
        pktn = __atomic_fetch_add(&g_pktn, 1, __ATOMIC_RELAXED);
    while (pktn == 0xFFFFFFFFu);
    uint32_t off = 0, chunks = 0;
    do {
        uint32_t k = n - off > KDWP_CHUNK ? KDWP_CHUNK : n - off;
        buf b = { 0 };
        b_be32(&b, pktn);
        b_be32(&b, n);
        b_be16(&b, off + k == n ? DCP_MSG_LAST : (uint16_t)chunks);
        b_be16(&b, (uint16_t)k);
        b_put(&b, p + off, k);
        reply(m, j, DCP_JAVA_KDWPPKT, &b);
        free(b.p);
        off += k;
        chunks++;
    } while (off < n);
    if (p[8] & JDWP_REPLY)
        phone_event(m, 0, 0, "", "KDWP reply id %u error %u, %u bytes in %u chunks", get_be32(p + 4),
                    get_be16(p + 9), n, chunks);
    else
        phone_event(m, 0, 0, "", "KDWP command %u/%u id %u, %u bytes in %u chunks", p[9], p[10], get_be32(p + 4),
                    n, chunks);
}

static void kdwp_reply(module *m, job *j, uint32_t id, uint16_t error, const buf *data)
{
    buf b = { 0 };
    b_be32(&b, JDWP_HEADER + (uint32_t)(data ? data->n : 0));
    b_be32(&b, id);
    b_u8(&b, JDWP_REPLY);
    b_be16(&b, error);
    if (data)
        b_put(&b, data->p, data->n);
    kdwp_send(m, j, b.p, (uint32_t)b.n);
    free(b.p);
}

static int jvm_socket(const char *spec)
{
    char host[256] = "127.0.0.1", port[16];
    const char *colon = strrchr(spec, ':');
    if (colon) {
        snprintf(host, sizeof host, "%.*s", (int)(colon - spec), spec);
        snprintf(port, sizeof port, "%s", colon + 1);
    } else
        snprintf(port, sizeof port, "%s", spec);
    struct addrinfo hints = { 0 }, *res, *a;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &res))
        return -1;
    int fd = -1;
    for (a = res; a && fd < 0; a = a->ai_next) {
        fd = socket(a->ai_family, a->ai_socktype | SOCK_CLOEXEC, a->ai_protocol);
        if (fd >= 0 && connect(fd, a->ai_addr, a->ai_addrlen)) {
            close(fd);
            fd = -1;
        }
    }
    freeaddrinfo(res);
    return fd;
}

/* Connects to the JVM on first need: JDWP-Handshake, then VirtualMachine.Capabilities for the
 * handshake bits. Packets the JVM sends meanwhile (its VM_START event) are queued for the program. */
static int jvm_open(module *m, job *j)
{
    conn *c = j->c;
    if (c->jvm) {
        pthread_mutex_lock(&g_lock);
        int eof = c->jvm->eof;
        pthread_mutex_unlock(&g_lock);
        if (!eof)
            return 0;
        jvm_drop(c);
        phone_event(m, 0, 0, "", "Java VM closed its debug connection");
    }
    const char *spec = getenv("COMPROXY_JDWP_ADDRESS");
    if (!spec || !*spec) {
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "Java VM: no COMPROXY_JDWP_ADDRESS set");
        return -1;
    }
    int fd = jvm_socket(spec);
    struct timeval tv = { 10, 0 };
    uint8_t hs[sizeof jdwp_handshake], caps[JDWP_HEADER] = { 0, 0, 0, JDWP_HEADER, 0x80, 0, 0, 1, 0, 1, 12 };
    if (fd < 0 || setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv) ||
        send_all(fd, (const uint8_t *)jdwp_handshake, sizeof hs) || recv_all(fd, hs, sizeof hs) ||
        memcmp(hs, jdwp_handshake, sizeof hs) || send_all(fd, caps, sizeof caps)) {
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "Java VM at %s not reachable", spec);
        if (fd >= 0)
            close(fd);
        return -1;
    }
    uint8_t *p, *early[16];
    uint32_t n, early_count = 0, early_len[16];
    while ((p = jdwp_read(fd, &n)) && !((p[8] & JDWP_REPLY) && get_be32(p + 4) == JDWP_OWN_ID)) {
        if (early_count < 16) {
            early[early_count] = p;
            early_len[early_count++] = n;
        } else
            free(p);
    }
    tv.tv_sec = 0;
    jvm_link *l = calloc(1, sizeof *l);
    jvm_reader_arg *r = calloc(1, sizeof *r);
    pthread_t t;
    pthread_attr_t attr;
    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    int ok = p && l && r && get_be16(p + 9) == 0 && setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv) == 0;
    if (ok) {
        /* every JDWP event kind, field watches as the JVM can, bit 14: the VM keeps its own breakpoints */
        c->jvm_caps = 0x4FFFu | (n > JDWP_HEADER + 1 && p[JDWP_HEADER + 1] ? 1u << 12 : 0) |
                      (n > JDWP_HEADER && p[JDWP_HEADER] ? 1u << 13 : 0);
        *l = (jvm_link){ fd, 2, 0 };
        *r = (jvm_reader_arg){ l, c, m->gen, j->session };
        ok = pthread_create(&t, &attr, jvm_reader, r) == 0;
    }
    pthread_attr_destroy(&attr);
    free(p);
    if (!ok) {
        free(l);
        free(r);
        close(fd);
        for (uint32_t i = 0; i < early_count; i++)
            free(early[i]);
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "Java VM at %s: debug connection failed", spec);
        return -1;
    }
    c->jvm = l;
    phone_event(m, 0, 0, "", "Java VM at %s connected, optional commands 0x%04X", spec, c->jvm_caps);
    for (uint32_t i = 0; i < early_count; i++)
        if (!post_relay(m->gen, c, j->session, early[i], early_len[i]))
            free(early[i]);
    return 0;
}

/* 128/1: string id, byte major, byte minor -> string id, int optional-command bits */
static void kdwp_vendor(module *m, job *j, uint32_t id, uint8_t cmd, const uint8_t *d, uint32_t n)
{
    if (cmd != KDWP_HANDSHAKE) {
        phone_event(m, 0, 0, "", "KDWP vendor command 128/%u not implemented", cmd);
        kdwp_reply(m, j, id, JDWP_NOT_IMPLEMENTED, NULL);
        return;
    }
    uint32_t k = n >= 4 ? get_be32(d) : 0;
    if (n < 4 || k > n - 4 || n - 4 - k < 2) {
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "KDWP handshake malformed");
        kdwp_reply(m, j, id, JDWP_NOT_IMPLEMENTED, NULL);
        return;
    }
    phone_event(m, 0, 0, "", "KDWP handshake from \"%.*s\" %u.%u", (int)k, (const char *)d + 4, d[4 + k], d[5 + k]);
    if (jvm_open(m, j)) {
        kdwp_reply(m, j, id, JDWP_VM_DEAD, NULL);
        return;
    }
    const char *spec = getenv("COMPROXY_JDWP_ADDRESS");
    char name[300];
    snprintf(name, sizeof name, "Stand-in phone VM: JDWP relay to %s", spec ? spec : "");
    buf b = { 0 };
    b_be32(&b, (uint32_t)strlen(name));
    b_put(&b, name, strlen(name));
    b_be32(&b, j->c->jvm_caps);
    kdwp_reply(m, j, id, 0, &b);
    free(b.p);
}

/* A whole packet from the program: vendor commands are answered here, the rest goes to the JVM. */
static void kdwp_from_host(module *m, job *j, const uint8_t *p, uint32_t n)
{
    if (n < JDWP_HEADER || get_be32(p) != n) {
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "KDWP packet of %u bytes malformed, dropped", n);
        return;
    }
    uint32_t id = get_be32(p + 4);
    int command = !(p[8] & JDWP_REPLY);
    if (command && p[9] == KDWP_VENDOR) {
        kdwp_vendor(m, j, id, p[10], p + JDWP_HEADER, n - JDWP_HEADER);
        return;
    }
    if (command)
        phone_event(m, 0, 0, "", "KDWP command %u/%u id %u to the VM", p[9], p[10], id);
    if (jvm_open(m, j) || send_all(j->c->jvm->fd, p, n)) {
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "KDWP packet id %u not delivered: no Java VM", id);
        if (command)
            kdwp_reply(m, j, id, JDWP_VM_DEAD, NULL);
    }
}

/* JAVA_KDWPPKT: chunks are joined by pktn; seqn 0xFFFF ends the packet, whose length must be size. */
static void h_java_kdwppkt(module *m, job *j)
{
    conn *c = j->c;
    if (j->len < 12)
        return;
    uint32_t pktn = get_be32(j->data), size = get_be32(j->data + 4);
    uint16_t seqn = get_be16(j->data + 8), plen = get_be16(j->data + 10);
    if (!c->kdwp_open || c->kdwp_pktn != pktn) {
        c->kdwp_open = 1;
        c->kdwp_pktn = pktn;
        c->kdwp_size = size;
        c->kdwp_in.n = 0;
    }
    if (plen > (uint32_t)j->len - 12 || c->kdwp_in.n + plen > c->kdwp_size || size > JDWP_MAX) {
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "KDWP chunk %u of packet %u does not fit, packet dropped", seqn, pktn);
        c->kdwp_open = 0;
        return;
    }
    b_put(&c->kdwp_in, j->data + 12, plen);
    if (seqn != DCP_MSG_LAST)
        return;
    c->kdwp_open = 0;
    if (c->kdwp_in.n != c->kdwp_size)
        phone_event(m, LVL_WARNING, SYS_JAVA, "java", "KDWP packet %u has %u of %u bytes, dropped", pktn,
                    (uint32_t)c->kdwp_in.n, c->kdwp_size);
    else
        kdwp_from_host(m, j, c->kdwp_in.p, (uint32_t)c->kdwp_in.n);
}

/* One entry per DCP request code the phone serves; add a code here to serve it. */
typedef void (*handler)(module *, job *);
static const struct {
    int32_t code;
    handler fn;
} handlers[] = {
    { DCP_DEV_INFO, h_dev_info },         { DCP_LOG_SETUP, h_log_setup },
    { DCP_LOG_FILTER, h_log_filter },     { DCP_MEM_ADDRLIST, h_mem_addrlist },
    { DCP_SYS_KEY, h_sys_key },           { DCP_SYS_KEYMAP, h_sys_keymap },
    { DCP_EFS_INFO, h_efs_info },         { DCP_EFS_DIRLIST, h_efs_list },
    { DCP_EFS_DIRCREATE, h_efs_change },  { DCP_EFS_DIRDELETE, h_efs_change },
    { DCP_EFS_DIRRENAME, h_efs_change },  { DCP_EFS_FILELIST, h_efs_list },
    { DCP_EFS_FILEINFO, h_efs_fileinfo }, { DCP_EFS_FILEDELETE, h_efs_change },
    { DCP_EFS_FILEMOVE, h_efs_change },   { DCP_EFS_FILEGET, h_efs_fileget },
    { DCP_EFS_FILEPUT, h_efs_fileput },   { DCP_EFS_FILEACK, h_efs_fileack },
    { DCP_EFS_FILEDATA, h_efs_filedata }, { DCP_EFS_FILEABORT, h_efs_fileabort },
    { DCP_EFS_DIRENTRY, h_efs_direntry }, { DCP_LCD_INFO, h_lcd_info },
    { DCP_LCD_CAPTURE, h_lcd_capture },   { DCP_LCD_POINTING, h_lcd_pointing },
    { DCP_JAVA_KDWPPKT, h_java_kdwppkt },
};

static void h_message(module *m, job *j)
{
    for (size_t i = 0; i < sizeof handlers / sizeof handlers[0]; i++)
        if (handlers[i].code == j->code) {
            handlers[i].fn(m, j);
            return;
        }
    uint8_t code = (uint8_t)j->code;
    buf b = { &code, 1, 1 };
    phone_event(m, 0, 0, "", "message 0x%02X ignored", j->code);
    reply(m, j, DCP_CMD_IGNORED, &b);
}

/* ---- the terminal: AT commands ---- */
static void at_answer(const info_t *in, const char *cmd, char *out, size_t n)
{
    static const struct { const char *cmd, *key; } ids[] = {
        { "AT+CGMI", "manufacturer" }, { "AT+GMI", "manufacturer" }, { "AT+CGMM", "model" },
        { "AT+GMM", "model" },         { "AT+CGMR", "sw_ver" },      { "AT+GMR", "sw_ver" },
        { "AT+CGSN", "imei" },         { "AT+GSN", "imei" },
    };
    char c[256];
    size_t k = 0;
    while (*cmd == ' ' || *cmd == '\t')
        cmd++;
    snprintf(c, sizeof c, "%s", cmd);
    k = strlen(c);
    while (k && (c[k - 1] == '\r' || c[k - 1] == '\n' || c[k - 1] == ' ' || c[k - 1] == '\t'))
        c[--k] = 0;
    if (!strcasecmp(c, "AT")) {
        snprintf(out, n, "OK");
        return;
    }
    if (!strcasecmp(c, "ATI")) {
        snprintf(out, n, "Manufacturer: %s\r\nModel: %s\r\nRevision: %s\r\n\r\nOK", INFO_MANUFACTURER(in),
                 INFO_MODEL(in), INFO_SW_VER(in));
        return;
    }
    for (size_t i = 0; i < sizeof ids / sizeof ids[0]; i++)
        if (!strcasecmp(c, ids[i].cmd)) {
            const char *v = !strcmp(ids[i].key, "manufacturer") ? INFO_MANUFACTURER(in)
                            : !strcmp(ids[i].key, "model")      ? INFO_MODEL(in)
                            : !strcmp(ids[i].key, "sw_ver")     ? INFO_SW_VER(in)
                                                                : info_s(in, "imei", "000000000000000");
            snprintf(out, n, "%s\r\n\r\nOK", v);
            return;
        }
    snprintf(out, n, "ERROR");
}

/* ---- link jobs ---- */
static void b_opt(buf *b, uint32_t prop, const char *text)
{
    size_t n = strlen(text) + 1;
    b_le32(b, prop);
    b_le32(b, 0xFFFFFFFFu);
    b_le32(b, REG_SZ);
    b_le32(b, (uint32_t)n);
    b_put(b, text, n);
    b_zero(b, ((n + 3) & ~(size_t)3) - n);
}

static void enum_port(module *m, job *j, const info_t *in, int port, int modem, int index)
{
    /* Windows' own class GUIDs for modems and for ports */
    static const uint8_t modem_guid[16] = { 0x6D, 0xE9, 0x36, 0x4D, 0x25, 0xE3, 0xCE, 0x11,
                                            0xBF, 0xC1, 0x08, 0x00, 0x2B, 0xE1, 0x03, 0x18 };
    static const uint8_t ports_guid[16] = { 0x78, 0xE9, 0x36, 0x4D, 0x25, 0xE3, 0xCE, 0x11,
                                            0xBF, 0xC1, 0x08, 0x00, 0x2B, 0xE1, 0x03, 0x18 };
    const char *guid = modem ? "{4D36E96D-E325-11CE-BFC1-08002BE10318}"
                             : "{4D36E978-E325-11CE-BFC1-08002BE10318}";
    char com[16], text[256], hwid[64];
    snprintf(com, sizeof com, "COM%d", port);
    snprintf(hwid, sizeof hwid, "USB\\STANDIN_PHONE&MI_%02d", index);
    buf o = { 0 }, b = { 0 };
    b_opt(&o, PN_PORTNAME, com);
    snprintf(text, sizeof text, "%s %s (%s)", INFO_MODEL(in), modem ? "USB Modem" : "USB Diagnostics Port", com);
    b_opt(&o, PN_FRIENDLY, text);
    b_opt(&o, PN_DESC, modem ? "USB Modem" : "USB Diagnostics Port");
    b_opt(&o, PN_CLASS, modem ? "Modem" : "Ports");
    b_opt(&o, PN_CLASSGUID, guid);
    b_opt(&o, PN_MFG, INFO_MANUFACTURER(in));
    b_opt(&o, PN_ENUMERATOR, "USB");
    b_opt(&o, PN_SERVICE, "usbser");
    snprintf(text, sizeof text, "%s\\%04d", guid, index);
    b_opt(&o, PN_DRIVER, text);
    b_opt(&o, PN_HWID, hwid);
    b_opt(&o, PN_HWLOC, "Port_#0001.Hub_#0001");
    snprintf(text, sizeof text, "\\Device\\USBSER%03d", index);
    b_opt(&o, PN_DEVOBJ, text);
    b_opt(&o, PN_DEVNAME, com);
    snprintf(text, sizeof text, "%s\\%d", hwid, port);
    b_opt(&o, PN_INSTANCE, text);
    b_le32(&b, ++m->seqn);
    b_put(&b, modem ? modem_guid : ports_guid, 16);
    b_le32(&b, (uint32_t)port);
    b_le32(&b, (uint32_t)o.n);
    b_put(&b, o.p, o.n);
    emit(m, j, ET_DEVINFO, DEVINFO_ADDED, b.p, (int32_t)b.n);
    free(o.p);
    free(b.p);
}

static const char *link_name(const cp_addr *a, char *s, size_t n)
{
    snprintf(s, n, "modem COM%d, data COM%d", a->modemPort.line, a->dataPort.line);
    return s;
}

/* A local link reaches the phone only on its own COM ports (device-info modem_port, data_port);
 * on other ports nothing answers the connect handshake. */
static int on_phone_port(const module *m, const cp_addr *a)
{
    info_t in;
    info_load(m, &in);
    int modem = (int)info_u(&in, "modem_port", 3), data = (int)info_u(&in, "data_port", 4);
    info_free(&in);
    return a->type != PORT_LOCAL || (a->modemPort.line && a->modemPort.line == modem) ||
           (a->dataPort.line && a->dataPort.line == data);
}

static void handle(module *m, job *j)
{
    conn *c = j->c;
    char name[64], answer[1024];
    info_t in;
    switch (j->kind) {
    case JOB_OPEN:
        report(m, j, DEV_OPENING, PROC_OPEN, COND_OK, NULL);
        if (!phone_present(m)) {
            report(m, j, DEV_CLOSED, PROC_OPEN, COND_FAILED, NULL);
            return;
        }
        phone_event(m, 0, 0, "", "link opened (%s)", link_name(&j->addr, name, sizeof name));
        report(m, j, DEV_OPENED, PROC_OPEN, COND_OK, NULL);
        report_ts(m, j, PROC_OPEN, COND_OK);
        break;
    case JOB_ENUM:
        report(m, j, DEV_ENUM | DEV_OPENING, PROC_ENUM, COND_OK, NULL);
        report(m, j, DEV_ENUM | DEV_OPENED, PROC_ENUM, COND_OK, NULL);
        if (phone_present(m)) {
            info_load(m, &in);
            int modem = (int)info_u(&in, "modem_port", 3), data = (int)info_u(&in, "data_port", 4);
            if (modem > 0)
                enum_port(m, j, &in, modem, 1, 0);
            if (data > 0 && data != modem)
                enum_port(m, j, &in, data, 0, 1);
            info_free(&in);
        }
        break;
    case JOB_CONNECT:
        if (!(c->state & DEV_OPENED) || !phone_present(m)) {
            report(m, j, c->state, PROC_CONNECT, COND_FAILED, NULL);
            return;
        }
        report(m, j, DEV_OPENED | DEV_CONNECTING, PROC_CONNECT, COND_OK, NULL);
        if (!on_phone_port(m, &j->addr)) {
            phone_event(m, 0, 0, "", "no answer on the link (%s)", link_name(&j->addr, name, sizeof name));
            return;
        }
        phone_event(m, 0, 0, "", "link connected (%s)", link_name(&j->addr, name, sizeof name));
        report(m, j, DEV_OPENED | DEV_CONNECTED, PROC_CONNECT, COND_OK, NULL);
        report_ts(m, j, PROC_CONNECT, COND_OK);
        report(m, j, DEV_OPENED | DEV_CONNECTED, PROC_NULL, COND_NONE, NULL);
        break;
    case JOB_CLOSE:
        while (c->transfers)
            end_transfer(m, c, c->transfers, "aborted: link closed", c->transfers->upload);
        memset(c->log_mask, 0, sizeof c->log_mask);
        jvm_drop(c);
        c->kdwp_open = 0;
        report(m, j, DEV_CLOSING, PROC_CLOSE, COND_OK, NULL);
        phone_event(m, 0, 0, "", "link closed (%s)", link_name(&j->addr, name, sizeof name));
        report(m, j, DEV_CLOSED, PROC_CLOSE, COND_OK, NULL);
        report_ts(m, j, PROC_CLOSE, COND_DISCONNECTED);
        break;
    case JOB_RESTART:
        phone_event(m, 0, 0, "", "restart");
        report(m, j, c->state, PROC_RESTART, COND_OK, NULL);
        break;
    case JOB_PROBE:
        info_load(m, &in);
        snprintf(answer, sizeof answer, "%s %s", INFO_MANUFACTURER(&in), INFO_MODEL(&in));
        info_free(&in);
        report(m, j, c->state & ~DEV_PROBING, PROC_PROBE, phone_present(m) ? COND_OK : COND_FAILED, answer);
        break;
    case JOB_TEST:
        info_load(m, &in);
        if ((c->state & DEV_OPENED) && phone_present(m))
            at_answer(&in, j->text ? j->text : "", answer, sizeof answer);
        else
            snprintf(answer, sizeof answer, "ERROR");
        info_free(&in);
        phone_event(m, 0, 0, "", "AT command \"%s\" answered %s", j->text ? j->text : "",
                    strstr(answer, "OK") ? "OK" : "ERROR");
        report(m, j, c->state, PROC_TEST, (c->state & DEV_OPENED) ? COND_OK : COND_FAILED, answer);
        break;
    case JOB_SEND:
        h_message(m, j);
        break;
    case JOB_RELAY:
        kdwp_send(m, j, j->data, (uint32_t)j->len);
        break;
    }
}

static void free_job(job *j)
{
    free(j->data);
    free(j->text);
    free(j);
}

static void free_module(module *m)
{
    while (m->head) {
        job *j = m->head;
        m->head = j->next;
        free_job(j);
    }
    while (m->conns) {
        conn *c = m->conns;
        m->conns = c->next;
        while (c->transfers) {
            transfer *t = c->transfers;
            c->transfers = t->next;
            close(t->fd);
            free(t);
        }
        jvm_drop(c);
        free(c->kdwp_in.p);
        free(c);
    }
    pthread_cond_destroy(&m->cond);
    free(m->fb);
    free(m);
}

static void *worker(void *arg)
{
    module *m = arg;
    pthread_mutex_lock(&g_lock);
    for (;;) {
        while (!m->done && !m->head)
            pthread_cond_wait(&m->cond, &g_lock);
        if (m->done)
            break;
        job *j = m->head;
        if (!(m->head = j->next))
            m->tail = NULL;
        int current = j->session == j->c->session;
        pthread_mutex_unlock(&g_lock);
        if (current)
            handle(m, j);
        free_job(j);
        pthread_mutex_lock(&g_lock);
    }
    pthread_mutex_unlock(&g_lock);
    free_module(m);     /* after CP_DoneModule only this thread knows the module */
    return NULL;
}

/* ---- exported API (called under no stand-in lock from the program's threads) ---- */
static int same_link(const cp_addr *a, const cp_addr *b)
{
    return a->type == b->type && a->modemPort.line == b->modemPort.line && a->dataPort.line == b->dataPort.line &&
           a->remoteAddr == b->remoteAddr && a->remotePort == b->remotePort;
}

static int post(int kind, const cp_addr *a, int32_t code, const void *data, int32_t len, const char *text)
{
    if (!a)
        return 0;
    job *j = calloc(1, sizeof *j);
    if (!j)
        return 0;
    j->kind = kind;
    j->addr = *a;
    j->code = code;
    if (data && len > 0) {
        j->data = malloc((size_t)len);
        if (!j->data) {
            free(j);
            return 0;
        }
        memcpy(j->data, data, (size_t)len);
        j->len = len;
    }
    j->text = text ? strdup(text) : NULL;
    pthread_mutex_lock(&g_lock);
    module *m = g_mod;
    conn *c = NULL;
    if (m) {
        for (c = m->conns; c && !same_link(&c->addr, a); c = c->next)
            ;
        if (!c && (c = calloc(1, sizeof *c))) {
            c->state = DEV_CLOSED;
            c->next = m->conns;
            m->conns = c;
        }
    }
    if (!c || (kind == JOB_SEND && !(c->state & DEV_CONNECTED))) {
        pthread_mutex_unlock(&g_lock);
        free_job(j);
        return 0;
    }
    if (kind == JOB_CLOSE)
        c->session++;
    c->addr = *a;
    j->c = c;
    j->session = c->session;
    if (m->tail)
        m->tail->next = j;
    else
        m->head = j;
    m->tail = j;
    pthread_cond_signal(&m->cond);
    pthread_mutex_unlock(&g_lock);
    return 1;
}

static void stop_module(void)
{
    pthread_mutex_lock(&g_lock);
    module *m = g_mod;
    g_mod = NULL;
    if (m) {
        m->done = 1;
        pthread_cond_signal(&m->cond);
    }
    pthread_mutex_unlock(&g_lock);
}

EXPORT int CP_InitModule(cp_data *data, cp_prot *info)
{
    if (info)
        memset(info, 0, sizeof *info);     /* never registered: permit 0, no user name */
    if (!data || !data->notify)
        return 0;
    stop_module();
    module *m = calloc(1, sizeof *m);
    if (!m)
        return 0;
    m->user = data->user;
    m->notify = data->notify;
    m->gen = __atomic_add_fetch(&g_gen, 1, __ATOMIC_RELAXED);
    pthread_cond_init(&m->cond, NULL);
    const char *dir = getenv("COMPROXY_PHONE_DIR");
    Dl_info dl;
    if (dir && *dir)
        snprintf(m->dir, sizeof m->dir, "%s", dir);
    else if (dladdr((void *)CP_InitModule, &dl) && dl.dli_fname) {
        char tmp[PATH_MAX];
        snprintf(tmp, sizeof tmp, "%s", dl.dli_fname);
        snprintf(m->dir, sizeof m->dir, "%s/phone", dirname(tmp));
    } else
        snprintf(m->dir, sizeof m->dir, "phone");
    pthread_t t;
    pthread_attr_t attr;
    pthread_attr_init(&attr);
    pthread_attr_setdetachstate(&attr, PTHREAD_CREATE_DETACHED);
    int failed = pthread_create(&t, &attr, worker, m);
    pthread_attr_destroy(&attr);
    if (failed) {
        free_module(m);
        return 0;
    }
    pthread_mutex_lock(&g_lock);
    g_mod = m;
    pthread_mutex_unlock(&g_lock);
    return 1;
}

EXPORT int CP_DoneModule(void)
{
    stop_module();      /* the thread may be inside notify: it is told to stop, not waited for */
    return 1;
}

EXPORT int CP_OpenDevice(const cp_addr *a) { return post(JOB_OPEN, a, 0, NULL, 0, NULL); }
EXPORT int CP_CloseDevice(const cp_addr *a) { return post(JOB_CLOSE, a, 0, NULL, 0, NULL); }
EXPORT int CP_EnumDevice(const cp_addr *a) { return post(JOB_ENUM, a, 0, NULL, 0, NULL); }
EXPORT int CP_ProbeDevice(const cp_addr *a) { return post(JOB_PROBE, a, 0, NULL, 0, NULL); }
EXPORT int CP_ConnectDevice(const cp_addr *a) { return post(JOB_CONNECT, a, 0, NULL, 0, NULL); }
EXPORT int CP_RestartDevice(const cp_addr *a) { return post(JOB_RESTART, a, 0, NULL, 0, NULL); }
EXPORT int CP_TestDevice(const cp_addr *a, const char *test) { return post(JOB_TEST, a, 0, NULL, 0, test ? test : ""); }
EXPORT int CP_SendMessage(const cp_addr *a, int32_t code, const void *data, int32_t length)
{
    return post(JOB_SEND, a, code, data, length, NULL);
}
