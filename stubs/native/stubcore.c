/*
 * Stand-in for the printer's native DLLs (shared part, libstubcore.so): the values stored, kept
 * in files as the printer keeps its configuration, the message thread that calls the kept callbacks as the board's messages would, the
 * printer status, and the print thread that runs one print (Print_Start, progress, Print_End).
 * Each DLL's stand-in (config.c, CommonMessage.c, ...) links to it, so they share one state.
 */
#define _GNU_SOURCE
#include "stub.h"
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* ---- values stored ---- */

typedef struct entry { struct entry *next; char *key; void *data; int size; } entry;
#define NBUCKET 1024
static entry *buckets[NBUCKET];
static pthread_mutex_t store_lock = PTHREAD_MUTEX_INITIALIZER;
static void kept_changed(const char *key);

static unsigned hash(const char *s)
{
    unsigned h = 5381;
    while (*s) h = h * 33 + (unsigned char)*s++;
    return h % NBUCKET;
}

static void entry_free(entry *e)
{
    free(e->key);
    free(e->data);
    free(e);
}

static entry *find(const char *key)
{
    entry *e;
    for (e = buckets[hash(key)]; e; e = e->next)
        if (strcmp(e->key, key) == 0) return e;
    return NULL;
}

EXPORT int sc_get(const char *key, void *out, int size)
{
    int found = 0;
    pthread_mutex_lock(&store_lock);
    entry *e = find(key);
    if (e) {
        memset(out, 0, size);
        memcpy(out, e->data, e->size < size ? e->size : size);
        found = 1;
    }
    pthread_mutex_unlock(&store_lock);
    return found;
}

EXPORT int sc_len(const char *key)
{
    pthread_mutex_lock(&store_lock);
    entry *e = find(key);
    int n = e ? e->size : -1;
    pthread_mutex_unlock(&store_lock);
    return n;
}

EXPORT void sc_set(const char *key, const void *in, int size)
{
    if (size < 0) size = 0;
    pthread_mutex_lock(&store_lock);
    entry *e = find(key);
    if (!e) {
        unsigned h = hash(key);
        e = calloc(1, sizeof *e);
        e->key = strdup(key);
        e->next = buckets[h];
        buckets[h] = e;
    }
    free(e->data);
    e->data = malloc(size ? size : 1);
    if (size && in) memcpy(e->data, in, size);
    else if (size) memset(e->data, 0, size);
    e->size = size;
    kept_changed(key);
    pthread_mutex_unlock(&store_lock);
}

EXPORT void sc_del(const char *key)
{
    pthread_mutex_lock(&store_lock);
    entry **p = &buckets[hash(key)];
    for (; *p; p = &(*p)->next) {
        if (strcmp((*p)->key, key) == 0) {
            entry *e = *p;
            *p = e->next;
            entry_free(e);
            kept_changed(key);
            break;
        }
    }
    pthread_mutex_unlock(&store_lock);
}

/* Calls fn with each value whose key holds part (the store is locked: fn must not use it). */
EXPORT void sc_each(const char *part, void (*fn)(void *arg, const char *key, const void *data, int size), void *arg)
{
    pthread_mutex_lock(&store_lock);
    for (int b = 0; b < NBUCKET; b++)
        for (entry *e = buckets[b]; e; e = e->next)
            if (strstr(e->key, part)) fn(arg, e->key, e->data, e->size);
    pthread_mutex_unlock(&store_lock);
}

EXPORT void sc_put(sc_bytes *b, const void *data, int n)
{
    b->data = realloc(b->data, b->size + n);
    memcpy(b->data + b->size, data, n);
    b->size += n;
}

EXPORT int sc_fill(const void *data, int count, int elemSize, void *buffer, int *len)
{
    if (!len) return 0;
    if (buffer && *len > 0) {
        int n = *len < count ? *len : count;
        if (n > 0 && data) memcpy(buffer, data, (size_t)n * elemSize);
    }
    *len = count;
    return 1;
}

EXPORT int sc_fill_key(const char *key, int elemSize, const void *def, int defCount, void *buffer, int *len)
{
    int size = sc_len(key);
    if (size < 0) return sc_fill(def, defCount, elemSize, buffer, len);
    void *data = malloc(size ? size : 1);
    sc_get(key, data, size);
    int ret = sc_fill(data, size / elemSize, elemSize, buffer, len);
    free(data);
    return ret;
}

/* ---- values kept in files ---- */

/* The printer keeps its configuration in files beside the programs, read at the start (and again
 * at each initialisation, as a program's start does) and written at each change: config.dll's in
 * the current config folder AssemblyData/Variable/<head board type>/<sub type>/, in the files the
 * settings package carries; the current sub type by head board type; the driver preferences
 * (FirstConfig), the print history, the job list (UpperConfig.c) and what the boards keep (EEPROM,
 * config data, waveforms, ...) in one file each. The config folder is the one of the start: another
 * sub type is read at the next start. What belongs to a run stays out: job information (by its
 * address: the job list keeps it by place), thread states; motor positions, the printer status and
 * prints are no stored values. Layout: <Value Key="..." Data="hex" />. */

enum { K_NONE, K_VARIABLE, K_BOARDTYPE, K_CONFIG };
static const struct { const char *prefix; int where; const char *file; } kept[] = {
    { "UC_JobList", K_VARIABLE, "JobList.xml" }, { "UC_", K_NONE, NULL }, { "DPD_PrintParam", K_NONE, NULL }, { "TSM_", K_NONE, NULL },
    { "FC_", K_VARIABLE, "FirstConfig.xml" },
    { "GC_PrintHistory_", K_VARIABLE, "PrintHistory.xml" },
    { "GC_PrinterProperty_PrinterSubType_Current", K_BOARDTYPE, "PrinterSubType.xml" },
    { "GC_CaliInfo_Step", K_CONFIG, "CaliInfo_Step.xml" },
    { "GC_CaliInfo_Horizon", K_CONFIG, "CaliInfo_Horizon.xml" },
    { "GC_CartInfo", K_CONFIG, "CartUnitInfo.xml" },
    { "GC_ActualHeadLayout", K_CONFIG, "CartUnitInfo.xml" },
    { "GC_InkChannelConfig", K_CONFIG, "CartUnitInfo.xml" },
    { "GC_Feather", K_CONFIG, "FeatherOption.xml" },
    { "GC_HeadSubType", K_CONFIG, "HeadSubTypeVsSpeed.xml" },
    { "GC_InkStripe", K_CONFIG, "InkStripeConfig.xml" },
    { "GC_MoveCommonParam", K_CONFIG, "MoveCommonParam.xml" },
    { "MC_", K_CONFIG, "MoveCommonParam.xml" },
    { "GC_PWCConfigTool", K_CONFIG, "PWCConfigTool.xml" },
    { "GC_PWCAutoClean", K_CONFIG, "PWCAutoClean.xml" },
    { "GC_XJobResolution", K_CONFIG, "ResolutionOption.xml" },
    { "GC_YJobResolution", K_CONFIG, "ResolutionOption.xml" },
    { "GC_XPrinterResolution", K_CONFIG, "ResolutionOption.xml" },
    { "GC_XFireResolution", K_CONFIG, "ResolutionOption.xml" },
    { "GC_ZAxisParam", K_CONFIG, "ZAxisParam.xml" },
    { "GC_", K_CONFIG, "GlobalBasicConfig.xml" },
    { "DP", K_CONFIG, "GlobalBasicConfig.xml" },
    { "UVR_", K_CONFIG, "GlobalBasicConfig.xml" },
    { "PWCC_", K_CONFIG, "GlobalBasicConfig.xml" },
    { "", K_VARIABLE, "Board.xml" },
};
#define KEPT (int)(sizeof kept / sizeof *kept)
static char variable_dir[1024], board_type[16], sub_type[256];
static int loading, generation;

/* The program's folder, as Application.StartupPath gives it: that of the .exe that Mono runs, else
 * this library's. */
EXPORT const char *sc_variable_dir(void)
{
    if (!variable_dir[0]) {
        char cmd[8192], cwd[512], *a, *slash;
        FILE *f = fopen("/proc/self/cmdline", "rb");
        size_t n = f ? fread(cmd, 1, sizeof cmd - 1, f) : 0;
        Dl_info info;
        if (f) fclose(f);
        cmd[n] = 0;
        for (a = cmd + strlen(cmd) + 1; a < cmd + n; a += strlen(a) + 1) {
            size_t len = strlen(a);
            if (len > 4 && strcasecmp(a + len - 4, ".exe") == 0) {
                if (a[0] == '/') snprintf(variable_dir, sizeof variable_dir, "%s", a);
                else snprintf(variable_dir, sizeof variable_dir, "%s/%s", getcwd(cwd, sizeof cwd) ? cwd : ".", a);
                break;
            }
        }
        if (!variable_dir[0] && dladdr((void *)sc_variable_dir, &info)) snprintf(variable_dir, sizeof variable_dir, "%s", info.dli_fname);
        if ((slash = strrchr(variable_dir, '/'))) *slash = 0;
        strncat(variable_dir, "/AssemblyData/Variable", sizeof variable_dir - strlen(variable_dir) - 1);
    }
    return variable_dir;
}

EXPORT int sc_generation(void) { return generation; }
EXPORT const char *sc_board_type(void) { return board_type; }

/* The file of a kept key, else NULL. */
static const char *kept_file(const char *key, char *out, int size)
{
    int i = 0;
    while (strncmp(key, kept[i].prefix, strlen(kept[i].prefix)) != 0) i++;
    if (kept[i].where == K_NONE) return NULL;
    snprintf(out, size, "%s/%s%s%s%s%s", sc_variable_dir(), kept[i].where >= K_BOARDTYPE ? board_type : "",
             kept[i].where >= K_BOARDTYPE ? "/" : "", kept[i].where == K_CONFIG ? sub_type : "",
             kept[i].where == K_CONFIG ? "/" : "", kept[i].file);
    return out;
}

static void make_dirs(const char *file)
{
    char dir[1200];
    snprintf(dir, sizeof dir, "%s", file);
    for (char *p = dir + 1; *p; p++)
        if (*p == '/') { *p = 0; mkdir(dir, 0777); *p = '/'; }
}

/* Writes every value of the key's file anew (store lock held): a new file takes the name only when
 * whole, as another program may read it. */
static void kept_changed(const char *key)
{
    char file[1200], other[1200], tmp[1300];
    FILE *f;
    if (loading || !kept_file(key, file, sizeof file)) return;
    make_dirs(file);
    snprintf(tmp, sizeof tmp, "%s.%d", file, (int)getpid());
    if (!(f = fopen(tmp, "w"))) return;
    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Values>\n", f);
    for (int b = 0; b < NBUCKET; b++)
        for (entry *e = buckets[b]; e; e = e->next) {
            if (!kept_file(e->key, other, sizeof other) || strcmp(file, other) != 0) continue;
            fputs("  <Value Key=\"", f);
            for (const char *c = e->key; *c; c++)
                if (*c == '&') fputs("&amp;", f); else if (*c == '<') fputs("&lt;", f); else if (*c == '"') fputs("&quot;", f); else fputc(*c, f);
            fputs("\" Data=\"", f);
            for (int i = 0; i < e->size; i++) fprintf(f, "%02x", ((unsigned char *)e->data)[i]);
            fputs("\" />\n", f);
        }
    fputs("</Values>\n", f);
    fclose(f);
    rename(tmp, file);
}

/* The text of attribute name="..." from p, unescaped into out; the end of the value, or NULL. */
static char *attribute(char *p, const char *name, char *out, size_t size)
{
    char *v = strstr(p, name), *end;
    size_t o = 0;
    if (!v || !(end = strchr(v += strlen(name), '"'))) return NULL;
    for (; v < end && o + 1 < size; o++) {
        static const char *const ent[] = { "&amp;", "&lt;", "&quot;" }, chr[] = "&<\"";
        int i = 0;
        while (i < 3 && strncmp(v, ent[i], strlen(ent[i])) != 0) i++;
        out[o] = i < 3 ? chr[i] : *v;
        v += i < 3 ? strlen(ent[i]) : 1;
    }
    out[o] = 0;
    return end + 1;
}

static void kept_read(const char *dir, const char *name)
{
    char file[1200], key[1024];
    snprintf(file, sizeof file, "%s/%s%s", sc_variable_dir(), dir, name);
    FILE *f = fopen(file, "rb");
    if (!f) return;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    char *text = malloc(n + 1), *p = text, *data;
    rewind(f);
    text[fread(text, 1, n, f)] = 0;
    fclose(f);
    data = malloc(n + 1);
    while ((p = strstr(p, "<Value ")) && (p = attribute(p, "Key=\"", key, sizeof key)) && (p = attribute(p, "Data=\"", data, n + 1))) {
        int size = (int)strlen(data) / 2;
        unsigned char *bytes = malloc(size + 1);
        for (int i = 0; i < size; i++) sscanf(data + 2 * i, "%2hhx", &bytes[i]);
        sc_set(key, bytes, size);
        free(bytes);
    }
    free(data);
    free(text);
}

/* Reads the kept values anew: those of the files replace all kept before. */
static void kept_load(void)
{
    char file[1200], dir[300];
    uint16_t type = 1;   /* CmdC_HeadBoardType_Get's default */
    int i;
    pthread_mutex_lock(&store_lock);
    loading = 1;
    for (int b = 0; b < NBUCKET; b++)
        for (entry **p = &buckets[b]; *p;) {
            entry *e = *p;
            if (!kept_file(e->key, file, sizeof file)) { p = &e->next; continue; }
            *p = e->next;
            entry_free(e);
        }
    pthread_mutex_unlock(&store_lock);
    for (i = 0; i < KEPT; i++) if (kept[i].where == K_VARIABLE) kept_read("", kept[i].file);
    sc_get("CmdC_HeadBoardType", &type, sizeof type);
    snprintf(board_type, sizeof board_type, "%04X", type);
    snprintf(dir, sizeof dir, "%s/", board_type);
    kept_read(dir, "PrinterSubType.xml");
    memset(sub_type, 0, sizeof sub_type);
    if (!sc_get("GC_PrinterProperty_PrinterSubType_Current", sub_type, sizeof sub_type - 1)) strcpy(sub_type, "Standard");
    snprintf(dir, sizeof dir, "%s/%s/", board_type, sub_type);
    for (i = 1; i < KEPT; i++) if (kept[i].where == K_CONFIG && strcmp(kept[i].file, kept[i - 1].file) != 0) kept_read(dir, kept[i].file);
    pthread_mutex_lock(&store_lock);
    loading = 0;
    generation++;
    pthread_mutex_unlock(&store_lock);
}

__attribute__((constructor)) static void kept_start(void) { kept_load(); }

/* ---- RIP files: a job file starts with its SRipJobInfo fields, its image data follows ---- */

/* A Windows path as the program may give it: backslashes become slashes. */
EXPORT const char *sc_path(const uint16_t *w, char *out, int size)
{
    sc_w2a(w, out, size);
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
    return out;
}

static const char *slashes(const char *path, char *out, int size)
{
    int i;
    for (i = 0; path[i] && i < size - 1; i++) out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = 0;
    return out;
}

EXPORT int sc_file_exists(const char *path)
{
    char p[1024];
    if (!path || !path[0]) return 0;
    return access(slashes(path, p, sizeof p), F_OK) == 0;
}

EXPORT int sc_rip_job_info(const char *path, sc_rip_info *info)
{
    char p[1024];
    sc_rip_info d;
    FILE *f;
    long long length = 0;
    int ok = 0;
    if (!path || !(f = fopen(slashes(path, p, sizeof p), "rb"))) return 0;
    if (fread(&d, sizeof d, 1, f) == 1 && fseek(f, 0, SEEK_END) == 0) {
        ok = 1;
        length = ftell(f);
    }
    fclose(f);
    if (!ok || d.width <= 0 || d.height <= 0 || d.xResolution <= 0 || d.yResolution <= 0 || d.colorCount <= 0
        || length < (long long)sizeof d + (long long)d.height * d.colorCount * d.bytesPerLine) return 0;
    if (info) *info = d;
    return 1;
}

/* ---- text ---- */

EXPORT int sc_wlen(const uint16_t *w)
{
    int n = 0;
    if (w) while (w[n]) n++;
    return n;
}

EXPORT const char *sc_w2a(const uint16_t *w, char *out, int size)
{
    int i = 0, o = 0;
    if (!w) { out[0] = 0; return out; }
    for (; w[i] && o < size - 4; i++) {
        unsigned c = w[i];
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = (char)(0xC0 | (c >> 6)); out[o++] = (char)(0x80 | (c & 0x3F)); }
        else { out[o++] = (char)(0xE0 | (c >> 12)); out[o++] = (char)(0x80 | ((c >> 6) & 0x3F)); out[o++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[o] = 0;
    return out;
}

EXPORT int sc_a2w(const char *a, uint16_t *out, int size)
{
    int i = 0;
    for (; a && a[i] && i < size - 1; i++) out[i] = (unsigned char)a[i];
    out[i] = 0;
    return i;
}

EXPORT const char *sc_hex(const void *data, int size, char *out)
{
    const unsigned char *d = data;
    int i;
    for (i = 0; i < size && d; i++) sprintf(out + 2 * i, "%02x", d[i]);
    out[d ? 2 * size : 0] = 0;
    return out;
}

/* ---- messages ---- */

#define MAXCB 32
typedef struct { void *param; void *cb; } cbslot;
static cbslot cm_cbs[MAXCB], lcd_cbs[MAXCB];
typedef struct msg { struct msg *next; int lcd; int32_t id; void *buf; int len; } msg;
static msg *q_head, *q_tail;
static pthread_mutex_t q_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t q_thread;
static int q_started;

static int cb_add(cbslot *s, void *param, void *cb)
{
    int i, ok = 0;
    pthread_mutex_lock(&q_lock);
    for (i = 0; i < MAXCB; i++) if (s[i].cb == cb && s[i].param == param) ok = 1;
    for (i = 0; i < MAXCB && !ok; i++) if (!s[i].cb) { s[i].param = param; s[i].cb = cb; ok = 1; }
    pthread_mutex_unlock(&q_lock);
    return ok;
}

static int cb_remove(cbslot *s, void *param, void *cb)
{
    int i, ok = 0;
    pthread_mutex_lock(&q_lock);
    for (i = 0; i < MAXCB; i++)
        if (s[i].cb == cb && s[i].param == param) { s[i].cb = NULL; s[i].param = NULL; ok = 1; }
    pthread_mutex_unlock(&q_lock);
    return ok;
}

EXPORT int sc_cm_add(void *param, sc_cm_callback cb) { return cb_add(cm_cbs, param, (void *)cb); }
EXPORT int sc_cm_remove(void *param, sc_cm_callback cb) { return cb_remove(cm_cbs, param, (void *)cb); }
EXPORT int sc_lcd_add(void *param, sc_lcd_callback cb) { return cb_add(lcd_cbs, param, (void *)cb); }
EXPORT int sc_lcd_remove(void *param, sc_lcd_callback cb) { return cb_remove(lcd_cbs, param, (void *)cb); }

/* One worker at a time delivers the queue in order, and ends when the queue is empty: a thread
 * that has called into the program must not outlive its messages, or Mono waits for it at exit. */
static void *q_proc(void *arg)
{
    (void)arg;
    for (;;) {
        pthread_mutex_lock(&q_lock);
        msg *m = q_head;
        if (!m) {
            q_started = 0;
            pthread_mutex_unlock(&q_lock);
            return NULL;
        }
        q_head = m->next;
        if (!q_head) q_tail = NULL;
        cbslot copy[MAXCB];
        memcpy(copy, m->lcd ? lcd_cbs : cm_cbs, sizeof copy);
        pthread_mutex_unlock(&q_lock);
        for (int i = 0; i < MAXCB; i++) {
            if (!copy[i].cb) continue;
            if (m->lcd) ((sc_lcd_callback)copy[i].cb)(copy[i].param, m->id, m->buf, m->len);
            else ((sc_cm_callback)copy[i].cb)(copy[i].param, m->id, m->buf, (uint32_t)m->len);
        }
        free(m->buf);
        free(m);
    }
}

static void enqueue(int lcd, int32_t id, const void *buf, int len)
{
    msg *m = calloc(1, sizeof *m);
    m->lcd = lcd;
    m->id = id;
    m->len = len > 0 ? len : 0;
    m->buf = calloc(1, m->len ? m->len : 1);
    if (buf && m->len) memcpy(m->buf, buf, m->len);
    pthread_mutex_lock(&q_lock);
    if (q_tail) q_tail->next = m; else q_head = m;
    q_tail = m;
    if (!q_started) {
        pthread_attr_t a;
        pthread_attr_init(&a);
        pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
        pthread_create(&q_thread, &a, q_proc, NULL);
        q_started = 1;
    }
    pthread_mutex_unlock(&q_lock);
}

EXPORT void sc_post(int32_t id, const void *buf, int len) { enqueue(0, id, buf, len); }
EXPORT void sc_post_lcd(int32_t type, const void *buf, int len) { enqueue(1, type, buf, len); }

EXPORT void sc_post_progress(int32_t id, int32_t progressId, int32_t percent)
{
    int32_t p[2] = { progressId, percent };   /* SGeneralProgress */
    sc_post(id, p, sizeof p);
}

/* ---- printer status ---- */

static volatile int32_t status = PS_Offline;
static int first_ready = 1;
#define INIT_READY_MS 2500   /* after the splash, as the main window listens by then */

static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;

/* Changes are posted in the order they are made. */
EXPORT void sc_status_set(int32_t s)
{
    unsigned char d[13];                      /* SPrinterStatusData, Pack = 1 */
    int32_t zero = 0;
    pthread_mutex_lock(&s_lock);
    if (status == s) {
        pthread_mutex_unlock(&s_lock);
        return;
    }
    status = s;
    memset(d, 0, sizeof d);
    memcpy(d, &s, 4);
    d[4] = (unsigned char)(s == PS_Ready && first_ready);
    if (s == PS_Ready) first_ready = 0;
    memcpy(d + 5, &zero, 4);
    memcpy(d + 9, &zero, 4);
    sc_post(MSG_PrinterStatus, d, sizeof d);
    pthread_mutex_unlock(&s_lock);
}

EXPORT int32_t sc_status_get(void) { return status; }

EXPORT void sc_status_set_detail(const void *detail)
{
    int32_t s;
    memcpy(&s, detail, 4);
    pthread_mutex_lock(&s_lock);
    status = s;
    sc_post(MSG_PrinterStatus, detail, 13);
    pthread_mutex_unlock(&s_lock);
}

static void sleep_ms(int ms);

/* The boards answer a moment after initialisation: Initializing at once, Ready from the thread. */
static void *init_proc(void *arg)
{
    (void)arg;
    sleep_ms(INIT_READY_MS);
    if (status == PS_Initializing) sc_status_set(PS_Ready);
    return NULL;
}

EXPORT void sc_initialize(void)
{
    static pthread_mutex_t l = PTHREAD_MUTEX_INITIALIZER;
    pthread_t t;
    kept_load();
    pthread_mutex_lock(&l);
    if (status == PS_Offline) {
        sc_status_set(PS_Initializing);
        pthread_create(&t, NULL, init_proc, NULL);
        pthread_detach(t);
    }
    pthread_mutex_unlock(&l);
}

static void sleep_ms(int ms)
{
    struct timespec t = { ms / 1000, (ms % 1000) * 1000000L };
    nanosleep(&t, NULL);
}

typedef struct { int32_t status; int ms; } pass_arg;

static void *pass_proc(void *arg)
{
    pass_arg *a = arg;
    sleep_ms(a->ms);
    if (status == a->status) sc_status_set(PS_Ready);
    free(a);
    return NULL;
}

EXPORT void sc_pass_through(int32_t s, int ms)
{
    if (status == PS_Printing || status == PS_Printing_Pause) return;
    pthread_t t;
    pass_arg *a = malloc(sizeof *a);
    a->status = s;
    a->ms = ms;
    sc_status_set(s);
    pthread_create(&t, NULL, pass_proc, a);
    pthread_detach(t);
}

/* ---- the print thread ---- */

static pthread_mutex_t p_lock = PTHREAD_MUTEX_INITIALIZER;
static volatile int p_running, p_paused, p_abort;
static volatile float p_percent;
static volatile int32_t p_used_ms;
#define PRINT_STEPS 40
#define PRINT_STEP_MS 50

static void *print_proc(void *arg)
{
    struct timespec t0, t1;
    (void)arg;
    clock_gettime(CLOCK_MONOTONIC, &t0);
    sc_status_set(PS_Printing);
    sc_post(MSG_Print_Start, NULL, 0);
    for (int i = 1; i <= PRINT_STEPS && !p_abort; i++) {
        while (p_paused && !p_abort) sleep_ms(10);
        sleep_ms(PRINT_STEP_MS);
        if (p_abort) break;
        p_percent = 100.0f * i / PRINT_STEPS;
        sc_post(MSG_PrintPercent_Changed, NULL, 0);
    }
    if (p_abort) sc_status_set(PS_Printing_Cancel);
    clock_gettime(CLOCK_MONOTONIC, &t1);
    p_used_ms = (int32_t)((t1.tv_sec - t0.tv_sec) * 1000 + (t1.tv_nsec - t0.tv_nsec) / 1000000);
    /* over before Print_End is posted: the program may begin its next print on it */
    pthread_mutex_lock(&p_lock);
    p_running = 0;
    pthread_mutex_unlock(&p_lock);
    sc_status_set(PS_Ready);
    sc_post(MSG_Print_End, NULL, 0);
    return NULL;
}

EXPORT int sc_print_begin(int32_t printType)
{
    pthread_t t;
    (void)printType;
    pthread_mutex_lock(&p_lock);
    if (p_running) { pthread_mutex_unlock(&p_lock); return 0; }
    p_running = 1;
    p_paused = 0;
    p_abort = 0;
    p_percent = 0;
    pthread_mutex_unlock(&p_lock);
    pthread_create(&t, NULL, print_proc, NULL);
    pthread_detach(t);
    return 1;
}

EXPORT int sc_print_pause(void)
{
    if (!p_running) return 0;
    p_paused = 1;
    sc_status_set(PS_Printing_Pause);
    return 1;
}

EXPORT int sc_print_resume(void)
{
    if (!p_running) return 0;
    p_paused = 0;
    sc_status_set(PS_Printing);
    return 1;
}

EXPORT int sc_print_abort(void)
{
    if (p_running) p_abort = 1;
    return 1;
}

EXPORT int sc_print_end(void) { return 1; }
EXPORT int sc_print_is_abort(void) { return p_abort; }
EXPORT float sc_print_percent(void) { return p_percent; }
EXPORT int32_t sc_print_used_ms(void) { return p_used_ms; }

/* ---- motor positions (EMotorIdType: X 1, Y 2, Z 3, M4 4, M5 5, M6 6), in pulses ---- */

static pthread_mutex_t m_lock = PTHREAD_MUTEX_INITIALIZER;
static int32_t position[8];
static struct timespec move_since[8];
static int move_dir[8];
#define MOVE_PULSES_PER_MS 10

static int motor_ok(int32_t motor) { return motor >= 1 && motor <= 6; }

EXPORT int32_t sc_motor_of(int32_t motorParamType)
{
    /* EMotorParamType: X 1, X_PrintReturn 2, X_Clean 3, Y 4, Z 5, M4 6, M5 7, M6 8 */
    static const int32_t m[] = { 0, 1, 1, 1, 2, 3, 4, 5, 6 };
    return motorParamType >= 0 && motorParamType <= 8 ? m[motorParamType] : 0;
}

static int32_t moving_status(int32_t motor)
{
    return motor == 1 ? PS_Moving_X : motor == 2 ? PS_Moving_Y : motor == 3 ? PS_Moving_Z : PS_Moving;
}

EXPORT void sc_position_set(int32_t motor, int32_t value)
{
    if (!motor_ok(motor)) return;
    pthread_mutex_lock(&m_lock);
    position[motor] = value;
    pthread_mutex_unlock(&m_lock);
}

EXPORT int32_t sc_position_get(int32_t motor)
{
    if (!motor_ok(motor)) return 0;
    pthread_mutex_lock(&m_lock);
    int32_t v = position[motor];
    pthread_mutex_unlock(&m_lock);
    return v;
}

EXPORT int sc_move_by(int32_t motor, int32_t delta, int updateStatus)
{
    if (!motor_ok(motor)) return 0;
    pthread_mutex_lock(&m_lock);
    position[motor] += delta;
    if (position[motor] < 0) position[motor] = 0;
    pthread_mutex_unlock(&m_lock);
    if (updateStatus) sc_pass_through(moving_status(motor), 200);
    return 1;
}

EXPORT int sc_move_origin(int32_t motor, int updateStatus)
{
    if (!motor_ok(motor)) return 0;
    sc_position_set(motor, 0);
    if (updateStatus) sc_pass_through(moving_status(motor), 200);
    return 1;
}

/* A move that runs until stopped: the position changes by the time it ran. */
EXPORT int sc_move_start(int32_t motor, int direction, int updateStatus)
{
    if (!motor_ok(motor)) return 0;
    pthread_mutex_lock(&m_lock);
    clock_gettime(CLOCK_MONOTONIC, &move_since[motor]);
    move_dir[motor] = direction;
    pthread_mutex_unlock(&m_lock);
    if (updateStatus && status != PS_Printing && status != PS_Printing_Pause) sc_status_set(moving_status(motor));
    return 1;
}

EXPORT int sc_move_stop(int32_t motor)
{
    struct timespec now;
    if (!motor_ok(motor)) return 0;
    clock_gettime(CLOCK_MONOTONIC, &now);
    pthread_mutex_lock(&m_lock);
    if (move_dir[motor]) {
        long ms = (now.tv_sec - move_since[motor].tv_sec) * 1000 + (now.tv_nsec - move_since[motor].tv_nsec) / 1000000;
        position[motor] += move_dir[motor] * (int32_t)(ms * MOVE_PULSES_PER_MS);
        if (position[motor] < 0) position[motor] = 0;
        move_dir[motor] = 0;
    }
    pthread_mutex_unlock(&m_lock);
    if (status == moving_status(motor)) sc_status_set(PS_Ready);
    return 1;
}
