/*
 * Stand-in for config.dll, the printer driver's global configuration (kept on the printer's PC
 * and boards, a device): getters answer what the setters stored last (kept in files, see
 * stubcore.c), from defaults that let each screen open. The print history gains one record per
 * PrintHistory_Record_Add, read back by the PrintHistory_Property getters. The lists the config
 * tools edit (cleaning parameters and their operations, config type names, the colour groups of a
 * print way) keep what was added, removed and moved, kept as a value each. The sub types are the
 * folders of the head board type's config folder. The head layout is one group of one head
 * (one head board) with four units, ids 1 to 4, whose colours are Y, M, C and K (EColorCode 1-4)
 * until set otherwise.
 */
#include "stub.h"
#include "structs.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <dirent.h>
#include <time.h>
#include <unistd.h>

static void history_set(const char *name, int index, const void *value, int size)
{
    char key[128];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_%s|%d", name, index);
    sc_set(key, value, size);
}

EXPORT int32_t GC_PrintHistory_RecordCount_Get(void)
{
    int32_t count = 0;
    sc_get("GC_PrintHistory_RecordCount", &count, sizeof count);
    return count;
}

EXPORT int32_t GC_PrintHistory_Record_Add(const char *jobFullPath, int32_t passNum, int32_t isCancelled, float printedArea_m2, float printedLength_m)
{
    int32_t index = GC_PrintHistory_RecordCount_Get(), count = index + 1, v;
    uint16_t path[1024];
    time_t now = time(NULL);
    struct tm t;
    localtime_r(&now, &t);
    history_set("JobFullPath", index, path, 2 * sc_a2w(jobFullPath ? jobFullPath : "", path, 1024));
    history_set("PassNum", index, &passNum, sizeof passNum);
    history_set("Cancelled", index, &isCancelled, sizeof isCancelled);
    history_set("PrintedArea_m2", index, &printedArea_m2, sizeof printedArea_m2);
    history_set("PrintedLength_m", index, &printedLength_m, sizeof printedLength_m);
    v = t.tm_year + 1900; history_set("PrintTime_Year", index, &v, sizeof v);
    v = t.tm_mon + 1; history_set("PrintTime_Month", index, &v, sizeof v);
    v = t.tm_mday; history_set("PrintTime_Day", index, &v, sizeof v);
    v = t.tm_hour; history_set("PrintTime_Hour", index, &v, sizeof v);
    v = t.tm_min; history_set("PrintTime_Minute", index, &v, sizeof v);
    v = t.tm_sec; history_set("PrintTime_Second", index, &v, sizeof v);
    sc_set("GC_PrintHistory_RecordCount", &count, sizeof count);
    return 1;
}

/* ---- job previews ---- */

/* The RIP side makes a preview image of each job. The stand-in draws none: a job has a blank
 * placeholder, a plain grey picture of the job's size (1 pixel a mm, rounded up), written once for
 * each size as pelvilia_job_preview_<width>x<height>.bmp in the temp folder. */
static const char *preview_placeholder(const sc_rip_info *job, char *path, int size)
{
    static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
    const char *dir = getenv("TMPDIR");
    int w = (int)((job->width * 254LL + job->xResolution * 10LL - 1) / (job->xResolution * 10LL));
    int h = (int)((job->height * 254LL + job->yResolution * 10LL - 1) / (job->yResolution * 10LL));
    int row = (w * 3 + 3) & ~3;
    uint32_t head[13] = { 54 + row * h, 0, 54, 40, w, h, 1 | 24 << 16, 0, row * h, 1000, 1000, 0, 0 };
    uint8_t *pixels = malloc(row);
    char tmp[1100];
    FILE *f;
    snprintf(path, size, "%s/pelvilia_job_preview_%dx%d.bmp", dir && dir[0] ? dir : "/tmp", w, h);
    snprintf(tmp, sizeof tmp, "%s.%d", path, (int)getpid());
    pthread_mutex_lock(&lock);
    /* another program may be reading it: a new file takes the name only when whole */
    if (!sc_file_exists(path) && (f = fopen(tmp, "wb"))) {
        memset(pixels, 0xC0, row);
        fwrite("BM", 1, 2, f);
        fwrite(head, 4, 13, f);
        for (int y = 0; y < h; y++) fwrite(pixels, 1, row, f);
        fclose(f);
        rename(tmp, path);
    }
    pthread_mutex_unlock(&lock);
    free(pixels);
    return path;
}

EXPORT int32_t GC_PreviewFilePath_Get(const char *ripFilePath, void *buffer, int32_t *lenOfRealFullPath)
{
    uint16_t w[1024];
    char path[1024];
    sc_rip_info job;
    if (!sc_rip_job_info(ripFilePath, &job)) return sc_fill(w, 0, 2, buffer, lenOfRealFullPath);
    return sc_fill(w, sc_a2w(preview_placeholder(&job, path, sizeof path), w, 1024), 2, buffer, lenOfRealFullPath);
}

/* ---- lists of names, each name with its operations (cleaning parameters) ---- */

#define MAXITEM 256
typedef struct { int32_t type; int len; uint8_t *data; } op;
typedef struct { char name[256]; int nops; op ops[MAXITEM]; } item;
typedef struct list { struct list *next; char key[600]; int n; item *items[MAXITEM]; int generation; } list;
static list *lists;
static pthread_mutex_t lists_lock = PTHREAD_MUTEX_INITIALIZER;
static int list_add(list *l, const char *name);
static void list_load(list *l);

static list *list_get(const char *scope, long long sub)
{
    char key[600];
    list *l;
    snprintf(key, sizeof key, "%s|%lld", scope ? scope : "", sub);
    for (l = lists; l && strcmp(l->key, key) != 0; l = l->next) ;
    if (!l) {
        l = calloc(1, sizeof *l);
        snprintf(l->key, sizeof l->key, "%s", key);
        l->generation = -1;
        l->next = lists;
        lists = l;
    }
    if (l->generation != sc_generation()) list_load(l);
    return l;
}

static int list_find(list *l, const char *name)
{
    for (int i = 0; i < l->n; i++) if (strcmp(l->items[i]->name, name ? name : "") == 0) return i;
    return -1;
}

static int list_add(list *l, const char *name)
{
    if (l->n >= MAXITEM || list_find(l, name) >= 0) return 0;
    item *it = calloc(1, sizeof *it);
    snprintf(it->name, sizeof it->name, "%s", name ? name : "");
    l->items[l->n++] = it;
    return 1;
}

static void item_free(item *it)
{
    for (int i = 0; i < it->nops; i++) free(it->ops[i].data);
    free(it);
}

/* The value a list is kept as: each name with its NUL, its operation count, then each operation's
 * type, length and data. The printer's own cleaning parameters are kept with the PWC config tool. */
static const char *list_value_key(list *l, char *out, int size)
{
    snprintf(out, size, l->key[0] == '|' ? "GC_PWCConfigTool_CleanParam%s" : "GC_List|%s", l->key);
    return out;
}

static int list_save(list *l, int r)
{
    char key[700];
    sc_bytes b = { NULL, 0 };
    for (int i = 0; i < l->n && r; i++) {
        item *it = l->items[i];
        sc_put(&b, it->name, (int)strlen(it->name) + 1);
        sc_put(&b, &it->nops, 4);
        for (int o = 0; o < it->nops; o++) {
            sc_put(&b, &it->ops[o].type, 4);
            sc_put(&b, &it->ops[o].len, 4);
            sc_put(&b, it->ops[o].data, it->ops[o].len);
        }
    }
    if (r) sc_set(list_value_key(l, key, sizeof key), b.data, b.size);
    free(b.data);
    return r;
}

static int list_remove(list *l, int index);
static int op_put(op *o, int32_t type, const void *data, int len);

/* The kept list, else the printer's own: one manual cleaning routine (EPWCConfigCleanType.Manual),
 * so the clean menu of the main window has one to run. */
static void list_load(list *l)
{
    char key[700];
    int size = sc_len(list_value_key(l, key, sizeof key)), p = 0;
    uint8_t *data = malloc(size > 0 ? size : 1);
    l->generation = sc_generation();
    while (l->n) list_remove(l, 0);
    if (size < 0 && strcmp(l->key, "|1") == 0) list_add(l, "Manual");
    sc_get(key, data, size);
    while (p < size && list_add(l, (char *)data + p)) {
        item *it = l->items[l->n - 1];
        int32_t nops, type, len;
        p += (int)strlen((char *)data + p) + 1;
        memcpy(&nops, data + p, 4);
        for (p += 4; it->nops < nops; p += 8 + len) {
            memcpy(&type, data + p, 4);
            memcpy(&len, data + p + 4, 4);
            op_put(&it->ops[it->nops++], type, data + p + 8, len);
        }
    }
    free(data);
}

static int list_remove(list *l, int index)
{
    if (index < 0 || index >= l->n) return 0;
    item_free(l->items[index]);
    memmove(l->items + index, l->items + index + 1, (l->n - index - 1) * sizeof *l->items);
    l->n--;
    return 1;
}

/* Swaps an entry with its neighbour (step -1 up, +1 down); refused at either end. */
static int swap(void *base, int size, int n, int index, int step)
{
    char tmp[sizeof(op) > sizeof(item *) ? sizeof(op) : sizeof(item *)];
    char *a = (char *)base + (size_t)index * size, *b = a + step * size;
    if (index < 0 || index >= n || index + step < 0 || index + step >= n) return 0;
    memcpy(tmp, a, size);
    memcpy(a, b, size);
    memcpy(b, tmp, size);
    return 1;
}

static int name_fill(list *l, int index, void *buffer, int32_t *len)
{
    uint16_t w[256];
    if (index < 0 || index >= l->n) return 0;
    int n = sc_a2w(l->items[index]->name, w, 256);
    return sc_fill(w, n, 2, buffer, len);
}

static item *item_at(const char *scope, int32_t cleanType, int32_t index)
{
    list *l = list_get(scope, cleanType);
    return index >= 0 && index < l->n ? l->items[index] : NULL;
}

static int op_put(op *o, int32_t type, const void *data, int len)
{
    uint8_t *copy = malloc(len > 0 ? len : 1);
    if (data && len > 0) memcpy(copy, data, len);
    free(o->data);
    o->type = type;
    o->data = copy;
    o->len = len > 0 ? len : 0;
    return 1;
}

#define LOCKED(expr) do { pthread_mutex_lock(&lists_lock); int r_ = (expr); pthread_mutex_unlock(&lists_lock); return r_; } while (0)

static int cp_add(const char *scope, int32_t t, const char *name) { list *l; LOCKED((l = list_get(scope, t), list_save(l, list_add(l, name)))); }
static int cp_count(const char *scope, int32_t t) { LOCKED(list_get(scope, t)->n); }
static int cp_exist(const char *scope, int32_t t, const char *name) { LOCKED(list_find(list_get(scope, t), name) >= 0); }
static int cp_remove(const char *scope, int32_t t, int32_t index) { list *l; LOCKED((l = list_get(scope, t), list_save(l, list_remove(l, index)))); }
static int cp_index(const char *scope, int32_t t, const char *name) { LOCKED(list_find(list_get(scope, t), name)); }
static int cp_name(const char *scope, int32_t t, int32_t index, void *buffer, int32_t *len) { LOCKED(name_fill(list_get(scope, t), index, buffer, len)); }

static int cp_move(const char *scope, int32_t t, const char *name, int step)
{
    list *l;
    pthread_mutex_lock(&lists_lock);
    l = list_get(scope, t);
    int r = list_save(l, swap(l->items, sizeof *l->items, l->n, list_find(l, name), step));
    pthread_mutex_unlock(&lists_lock);
    return r;
}

static int cp_rename(const char *scope, int32_t t, const char *name, const char *newName)
{
    pthread_mutex_lock(&lists_lock);
    list *l = list_get(scope, t);
    int i = list_find(l, name), r = i >= 0 && list_find(l, newName) < 0;
    if (r) snprintf(l->items[i]->name, sizeof l->items[i]->name, "%s", newName ? newName : "");
    list_save(l, r);
    pthread_mutex_unlock(&lists_lock);
    return r;
}

/* A copy keeps the name and the operations; refused where the name stands already. */
static int cp_copy(const char *scope, int32_t tSrc, int32_t index, int32_t tDst)
{
    pthread_mutex_lock(&lists_lock);
    item *src = item_at(scope, tSrc, index);
    list *dst = list_get(scope, tDst);
    int r = src && list_add(dst, src->name);
    if (r) {
        item *it = dst->items[dst->n - 1];
        for (int i = 0; i < src->nops; i++) op_put(&it->ops[it->nops++], src->ops[i].type, src->ops[i].data, src->ops[i].len);
    }
    list_save(dst, r);
    pthread_mutex_unlock(&lists_lock);
    return r;
}

static int op_count(const char *scope, int32_t t, int32_t ci)
{
    pthread_mutex_lock(&lists_lock);
    item *it = item_at(scope, t, ci);
    int r = it ? it->nops : 0;
    pthread_mutex_unlock(&lists_lock);
    return r;
}

static int op_add(const char *scope, int32_t t, int32_t ci, int32_t type, const void *data, int len)
{
    pthread_mutex_lock(&lists_lock);
    item *it = item_at(scope, t, ci);
    int r = it && it->nops < MAXITEM;
    if (r) op_put(&it->ops[it->nops++], type, data, len);
    list_save(list_get(scope, t), r);
    pthread_mutex_unlock(&lists_lock);
    return r;
}

static int op_set(const char *scope, int32_t t, int32_t ci, int32_t oi, int32_t type, const void *data, int len)
{
    pthread_mutex_lock(&lists_lock);
    item *it = item_at(scope, t, ci);
    int r = it && oi >= 0 && oi < it->nops;
    if (r) op_put(&it->ops[oi], type, data, len);
    list_save(list_get(scope, t), r);
    pthread_mutex_unlock(&lists_lock);
    return r;
}

static int op_remove(const char *scope, int32_t t, int32_t ci, int32_t oi)
{
    pthread_mutex_lock(&lists_lock);
    item *it = item_at(scope, t, ci);
    int r = it && oi >= 0 && oi < it->nops;
    if (r) {
        free(it->ops[oi].data);
        memmove(it->ops + oi, it->ops + oi + 1, (it->nops - oi - 1) * sizeof *it->ops);
        it->nops--;
    }
    list_save(list_get(scope, t), r);
    pthread_mutex_unlock(&lists_lock);
    return r;
}

static int op_move(const char *scope, int32_t t, int32_t ci, int32_t oi, int step)
{
    pthread_mutex_lock(&lists_lock);
    item *it = item_at(scope, t, ci);
    int r = list_save(list_get(scope, t), it && swap(it->ops, sizeof *it->ops, it->nops, oi, step));
    pthread_mutex_unlock(&lists_lock);
    return r;
}

/* The operation's type, and its parameter: size-then-fill (buffer) or the stand-in's own copy (pointer). */
static int op_get(const char *scope, int32_t t, int32_t ci, int32_t oi, int32_t *type, void *buffer, void **pointer, int32_t *len)
{
    pthread_mutex_lock(&lists_lock);
    item *it = item_at(scope, t, ci);
    int r = it && oi >= 0 && oi < it->nops;
    if (r) {
        op *o = &it->ops[oi];
        if (type) *type = o->type;
        if (pointer) {
            *pointer = o->data;
            if (len) *len = o->len;
        } else {
            r = sc_fill(o->data, o->len, 1, buffer, len);
        }
    }
    pthread_mutex_unlock(&lists_lock);
    return r;
}

/* ---- PWC config tool (the printer's own cleaning parameters) ---- */

EXPORT int32_t GC_PWCConfigTool_CleanParam_Add(int32_t cleanType, const char *nameKey) { return cp_add("", cleanType, nameKey); }
EXPORT int32_t GC_PWCConfigTool_CleanParam_Copy(int32_t cleanType_src, int32_t cleanParamIndex_src, int32_t cleanType_dst) { return cp_copy("", cleanType_src, cleanParamIndex_src, cleanType_dst); }
EXPORT int32_t GC_PWCConfigTool_CleanParam_Count(int32_t cleanType) { return cp_count("", cleanType); }
EXPORT int32_t GC_PWCConfigTool_CleanParam_Exist(int32_t cleanType, const char *name_key) { return cp_exist("", cleanType, name_key); }
EXPORT int32_t GC_PWCConfigTool_CleanParam_MoveDown(int32_t cleanType, const char *nameKey) { return cp_move("", cleanType, nameKey, 1); }
EXPORT int32_t GC_PWCConfigTool_CleanParam_MoveUp(int32_t cleanType, const char *nameKey) { return cp_move("", cleanType, nameKey, -1); }
EXPORT int32_t GC_PWCConfigTool_CleanParam_Remove(int32_t cleanType, int32_t subItemIndex) { return cp_remove("", cleanType, subItemIndex); }
EXPORT int32_t GC_PWCConfigTool_NameKey_Update(int32_t cleanType, const char *name_key, const char *name_key_New) { return cp_rename("", cleanType, name_key, name_key_New); }
EXPORT int32_t GC_PWCConfigTool_NameKey_2_Index(int32_t cleanType, const char *nameKey) { return cp_index("", cleanType, nameKey); }
EXPORT int32_t GC_PWCConfigTool_NameKey_Get(int32_t cleanType, int32_t subItemIndex, void *buffer, int32_t *len) { return cp_name("", cleanType, subItemIndex, buffer, len); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_Add(int32_t cleanType, int32_t cleanParamIndex, int32_t type, void *paramBuffer, int32_t paramBufferLen) { return op_add("", cleanType, cleanParamIndex, type, paramBuffer, paramBufferLen); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_Count(int32_t cleanType, int32_t cleanParamIndex) { return op_count("", cleanType, cleanParamIndex); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_Get(int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex, int32_t *type, void **paramBuffer, int32_t *paramBufferLen) { return op_get("", cleanType, cleanParamIndex, operationIndex, type, NULL, paramBuffer, paramBufferLen); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_Set(int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex, int32_t type, void *buffer, int32_t paramBufferLen) { return op_set("", cleanType, cleanParamIndex, operationIndex, type, buffer, paramBufferLen); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_Remove(int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex) { return op_remove("", cleanType, cleanParamIndex, operationIndex); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_MoveDown(int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex) { return op_move("", cleanType, cleanParamIndex, operationIndex, 1); }
EXPORT int32_t GC_PWCConfigTool_OperationParam_MoveUp(int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex) { return op_move("", cleanType, cleanParamIndex, operationIndex, -1); }

/* ---- general config tool (the cleaning parameters of a config file) ---- */

EXPORT int32_t GC_GeneralConfigTool_CleanParam_Add(const char *fileFullPath, int32_t cleanType, const char *nameKey) { return cp_add(fileFullPath, cleanType, nameKey); }
EXPORT int32_t GC_GeneralConfigTool_CleanParam_Copy(const char *fileFullPath, int32_t cleanType_src, int32_t cleanParamIndex_src, int32_t cleanType_dst) { return cp_copy(fileFullPath, cleanType_src, cleanParamIndex_src, cleanType_dst); }
EXPORT int32_t GC_GeneralConfigTool_CleanParam_Count(const char *fileFullPath, int32_t cleanType) { return cp_count(fileFullPath, cleanType); }
EXPORT int32_t GC_GeneralConfigTool_CleanParam_Exist(const char *fileFullPath, int32_t cleanType, const char *name_key) { return cp_exist(fileFullPath, cleanType, name_key); }
EXPORT int32_t GC_GeneralConfigTool_CleanParam_MoveDown(const char *fileFullPath, int32_t cleanType, const char *nameKey) { return cp_move(fileFullPath, cleanType, nameKey, 1); }
EXPORT int32_t GC_GeneralConfigTool_CleanParam_MoveUp(const char *fileFullPath, int32_t cleanType, const char *nameKey) { return cp_move(fileFullPath, cleanType, nameKey, -1); }
EXPORT int32_t GC_GeneralConfigTool_CleanParam_Remove(const char *fileFullPath, int32_t cleanType, int32_t subItemIndex) { return cp_remove(fileFullPath, cleanType, subItemIndex); }
EXPORT int32_t GC_GeneralConfigTool_NameKey_Update(const char *fileFullPath, int32_t cleanType, const char *name_key, const char *name_key_New) { return cp_rename(fileFullPath, cleanType, name_key, name_key_New); }
EXPORT int32_t GC_GeneralConfigTool_NameKey_Get(const char *fileFullPath, int32_t cleanType, int32_t subItemIndex, void *buffer, int32_t *lenOfName) { return cp_name(fileFullPath, cleanType, subItemIndex, buffer, lenOfName); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_Add(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t type, void *paramBuffer, int32_t paramBufferLen) { return op_add(fileFullPath, cleanType, cleanParamIndex, type, paramBuffer, paramBufferLen); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_Count(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex) { return op_count(fileFullPath, cleanType, cleanParamIndex); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_Get(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex, int32_t *type, void *buffer, int32_t *paramBufferLen) { return op_get(fileFullPath, cleanType, cleanParamIndex, operationIndex, type, buffer, NULL, paramBufferLen); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_Set(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex, int32_t type, void *paramBuf, int32_t paramBufLen) { return op_set(fileFullPath, cleanType, cleanParamIndex, operationIndex, type, paramBuf, paramBufLen); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_Remove(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex) { return op_remove(fileFullPath, cleanType, cleanParamIndex, operationIndex); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_MoveDown(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex) { return op_move(fileFullPath, cleanType, cleanParamIndex, operationIndex, 1); }
EXPORT int32_t GC_GeneralConfigTool_OperationParam_MoveUp(const char *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex) { return op_move(fileFullPath, cleanType, cleanParamIndex, operationIndex, -1); }

/* ---- config type names ---- */

#define CONFIG_TYPES "ConfigType_Support", 0
EXPORT int32_t GC_ConfigType_Support_Count_Get(void) { LOCKED(list_get(CONFIG_TYPES)->n); }
EXPORT int32_t GC_ConfigType_Support_Name_Add(const char *name) { list *l; LOCKED((l = list_get(CONFIG_TYPES), list_save(l, list_add(l, name)))); }
EXPORT int32_t GC_ConfigType_Support_Name_Exist(const char *name) { LOCKED(list_find(list_get(CONFIG_TYPES), name) >= 0); }
EXPORT int32_t GC_ConfigType_Support_Name_Get(int32_t index, void *buffer, int32_t *stringLength) { LOCKED(name_fill(list_get(CONFIG_TYPES), index, buffer, stringLength)); }
EXPORT int32_t GC_ConfigType_Support_Name_Remove(const char *name) { list *l; LOCKED((l = list_get(CONFIG_TYPES), list_save(l, list_remove(l, list_find(l, name))))); }
EXPORT int32_t GC_ConfigType_Support_Name_MoveDown(const char *name) { return cp_move("ConfigType_Support", 0, name, 1); }
EXPORT int32_t GC_ConfigType_Support_Name_MoveUp(const char *name) { return cp_move("ConfigType_Support", 0, name, -1); }

/* ---- the colour groups of a print way ---- */

static list *groups(const char *colorInfoStr, const char *printWayKey)
{
    char scope[600];
    snprintf(scope, sizeof scope, "PrintWay|%s|%s", colorInfoStr ? colorInfoStr : "", printWayKey ? printWayKey : "");
    return list_get(scope, 0);
}

EXPORT int32_t GC_PrintWay_ColorGroupCount_Get(const char *colorInfoStr, const char *printWayKey) { LOCKED(groups(colorInfoStr, printWayKey)->n); }
EXPORT int32_t GC_PrintWay_ColorGroupKey_Add(const char *colorInfoStr, const char *printWayKey, const char *colorGroupKey) { list *l; LOCKED((l = groups(colorInfoStr, printWayKey), list_save(l, list_add(l, colorGroupKey)))); }
EXPORT int32_t GC_PrintWay_ColorGroupKey_Remove(const char *colorInfoStr, const char *printWayKey, int32_t colorGroupIndex) { list *l; LOCKED((l = groups(colorInfoStr, printWayKey), list_save(l, list_remove(l, colorGroupIndex)))); }
EXPORT int32_t GC_PrintWay_ColorGroupKey_MoveUp(const char *colorInfoStr, const char *printWayKey, int32_t colorGroupIndex)
{
    list *l;
    LOCKED((l = groups(colorInfoStr, printWayKey), list_save(l, swap(l->items, sizeof *l->items, l->n, colorGroupIndex, -1))));
}
EXPORT int32_t GC_PrintWay_ColorGroupKey_MoveDown(const char *colorInfoStr, const char *printWayKey, int32_t colorGroupIndex)
{
    list *l;
    LOCKED((l = groups(colorInfoStr, printWayKey), list_save(l, swap(l->items, sizeof *l->items, l->n, colorGroupIndex, 1))));
}
EXPORT int32_t GC_PrintWay_ColorGroupKey_Get(const char *colorInfoStr, const char *printWayKey, int32_t colorGroupIndex, void *buffer, int32_t *capability)
{
    LOCKED(name_fill(groups(colorInfoStr, printWayKey), colorGroupIndex, buffer, capability));
}

/* ---- abandoned nozzles, by unit: the units that have any, and each unit's nozzle list ---- */

#define UNA_UNITS "GC_CaliConfig_NozzleAbandon_UNA_Units"

static int una_key(int32_t unitId, char *key, int size)
{
    return snprintf(key, size, "GC_CaliConfig_NozzleAbandon_UNA_Param|%lld", (long long)unitId);
}

/* reads an int list of the store into out (at most max), answers its count */
static int ints_get(const char *key, int32_t *out, int max)
{
    int n = sc_len(key);
    if (n <= 0) return 0;
    n /= 4;
    if (n > max) n = max;
    sc_get(key, out, n * 4);
    return n;
}

static void una_store(int32_t unitId, const int32_t *nozzles, int count)
{
    char key[128];
    int32_t units[1024];
    int n = ints_get(UNA_UNITS, units, 1024), i;
    una_key(unitId, key, sizeof key);
    sc_set(key, nozzles, count * 4);
    for (i = 0; i < n && units[i] != unitId; i++) ;
    if (count > 0 && i == n && n < 1024) units[n++] = unitId;
    if (count == 0 && i < n) { memmove(units + i, units + i + 1, (n - i - 1) * 4); n--; }
    sc_set(UNA_UNITS, units, n * 4);
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Param_Set(int32_t unitId, void *ptrNozzleAbandonList, int32_t length, int32_t serialize)
{
    if (length < 0 || (length > 0 && !ptrNozzleAbandonList)) return 0;
    una_store(unitId, ptrNozzleAbandonList, length);
    return 1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Contain(int32_t unitId, int32_t nozzleIndex)
{
    char key[128];
    int32_t nozzles[4096];
    una_key(unitId, key, sizeof key);
    int n = ints_get(key, nozzles, 4096);
    for (int i = 0; i < n; i++) if (nozzles[i] == nozzleIndex) return 1;
    return 0;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Add(int32_t unitId, int32_t nozzleIndex, int32_t serialize)
{
    char key[128];
    int32_t nozzles[4096];
    if (GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Contain(unitId, nozzleIndex)) return 1;
    una_key(unitId, key, sizeof key);
    int n = ints_get(key, nozzles, 4095);
    nozzles[n++] = nozzleIndex;
    una_store(unitId, nozzles, n);
    return 1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Remove(int32_t unitId, int32_t nozzleIndex, int32_t serialize)
{
    char key[128];
    int32_t nozzles[4096];
    una_key(unitId, key, sizeof key);
    int n = ints_get(key, nozzles, 4096), m = 0;
    for (int i = 0; i < n; i++) if (nozzles[i] != nozzleIndex) nozzles[m++] = nozzles[i];
    una_store(unitId, nozzles, m);
    return 1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Param_Clear(int32_t serialize)
{
    int32_t units[1024];
    int n = ints_get(UNA_UNITS, units, 1024);
    for (int i = 0; i < n; i++) {
        char key[128];
        una_key(units[i], key, sizeof key);
        sc_del(key);
    }
    sc_del(UNA_UNITS);
    return 1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_UnitCount_Get(void)
{
    int32_t units[1024];
    return ints_get(UNA_UNITS, units, 1024);
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Index2UnitId(int32_t index)
{
    int32_t units[1024];
    int n = ints_get(UNA_UNITS, units, 1024);
    return index >= 0 && index < n ? units[index] : -1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(int32_t index, void *buffer, int32_t *count)
{
    char key[128];
    int32_t units[1024], nozzles[4096];
    int n = ints_get(UNA_UNITS, units, 1024);
    if (index < 0 || index >= n) return 0;
    una_key(units[index], key, sizeof key);
    return sc_fill(nozzles, ints_get(key, nozzles, 4096), 4, buffer, count);
}

/* ---- head layout: one group, one head, four units (ids 1-4) of the colours Y, M, C, K ---- */

#define UNITS 4
static const char *const color_name[] = { "None", "Y", "M", "C", "K" };

static int unit_ok(int32_t unitId) { return unitId >= 1 && unitId <= UNITS; }

EXPORT int32_t GC_CartInfo_ColorCode_ByUnitId(int32_t unitId)
{
    char key[64];
    int32_t code = unit_ok(unitId) ? unitId : 0;
    snprintf(key, sizeof key, "GC_CartInfo_ColorCode|%lld", (long long)unitId);
    sc_get(key, &code, sizeof code);
    return code;
}

static const char *code_name(int32_t code)
{
    return code >= 0 && code <= 4 ? color_name[code] : "";
}

EXPORT int32_t GC_ActualHeadLayout_GroupCount_Get(void) { return 1; }
EXPORT int32_t GC_ActualHeadLayout_HeadCount_Get(int32_t groupIndex) { return groupIndex == 0 ? 1 : 0; }
EXPORT int32_t GC_ActualHeadLayout_UnitCount_Get(int32_t groupIndex, int32_t headIndex) { return groupIndex == 0 && headIndex == 0 ? UNITS : 0; }

EXPORT int32_t GC_ActualHeadLayout_UnitId_Get(int32_t groupIndex, int32_t headIndex, int32_t unitIndex)
{
    return groupIndex == 0 && headIndex == 0 && unitIndex >= 0 && unitIndex < UNITS ? unitIndex + 1 : -1;
}

/* SActualHeadLayoutInfo_Unit: groupIndex, headIndex, unitIndex, unitId */
EXPORT int32_t GC_ActualHeadLayout_UnitInfo_Get(int32_t unitId, void *unit_data)
{
    int32_t d[4] = { 0, 0, unitId - 1, unitId };
    if (!unit_data || !unit_ok(unitId)) return 0;
    memcpy(unit_data, d, sizeof d);
    return 1;
}

EXPORT int32_t GC_CartInfo_AllUnitId_Get(void *buffer, int32_t *num)
{
    static const int32_t ids[UNITS] = { 1, 2, 3, 4 };
    return sc_fill(ids, UNITS, 4, buffer, num);
}

/* SCartUnitInfo: unitId (given), colorCode, nameSuffix, unitDir, then two double offsets (stored) */
EXPORT int32_t GC_CartInfo_Get_ByUnitId(void *info)
{
    int32_t d[4];
    char key[64];
    if (!info) return 0;
    memcpy(d, info, 4);
    if (!unit_ok(d[0])) return 0;
    snprintf(key, sizeof key, "GC_CartInfo_Offset|%d", d[0]);
    memset((char *)info + 16, 0, 16);
    sc_get(key, (char *)info + 16, 16);
    d[1] = GC_CartInfo_ColorCode_ByUnitId(d[0]);
    d[2] = 0;
    d[3] = 1;   /* EUnitDirection.Front2Back */
    memcpy(info, d, sizeof d);
    return 1;
}

EXPORT int32_t GC_HeadLayoutInfo_LineCount_Get(void) { return 1; }
EXPORT int32_t GC_HeadLayoutInfo_HeadCount_Get(int32_t lineIndex) { return lineIndex == 0 ? 1 : 0; }

/* SHeadLayoutInfo of each unit on the line: lineIndex, headIndex, unitIndex, unitId */
EXPORT int32_t GC_HeadLayoutInfo_LineInfo_Get(int32_t lineIndex, void *pHeadLayoutInfo, int32_t *count)
{
    int32_t d[UNITS][4];
    if (lineIndex != 0) return 0;
    for (int i = 0; i < UNITS; i++) { d[i][0] = 0; d[i][1] = 0; d[i][2] = i; d[i][3] = i + 1; }
    return sc_fill(d, UNITS, 16, pHeadLayoutInfo, count);
}

EXPORT int32_t GC_HeadLayoutInfo_ColorCodeList_ByLineIndex(int32_t lineIndex, void *pHeadLayoutInfo, int32_t *count)
{
    int32_t codes[UNITS];
    if (lineIndex != 0) return 0;
    for (int i = 0; i < UNITS; i++) codes[i] = GC_CartInfo_ColorCode_ByUnitId(i + 1);
    return sc_fill(codes, UNITS, 4, pHeadLayoutInfo, count);
}

/* The head's colours, each by its EColorCode name (ASCII, no NUL). */
EXPORT int32_t GC_HeadLayoutInfo_ColorName_Get(int32_t lineIndex, int32_t headIndex, void *buffer, int32_t *count)
{
    char name[64] = "";
    if (lineIndex != 0 || headIndex != 0) return 0;
    for (int i = 0; i < UNITS; i++) strcat(name, code_name(GC_CartInfo_ColorCode_ByUnitId(i + 1)));
    return sc_fill(name, (int)strlen(name), 1, buffer, count);
}

/* Patterns print one colour a unit. */
EXPORT int32_t GC_Pattern_ColorCount_Get(void) { return UNITS; }
EXPORT int32_t GC_Pattern_ColorCode_ByIndex(int32_t colorIndex) { return colorIndex >= 0 && colorIndex < UNITS ? GC_CartInfo_ColorCode_ByUnitId(colorIndex + 1) : 0; }

EXPORT int32_t GC_Pattern_ColorName_Get(int32_t colorIndex, void *buffer, int32_t *len)
{
    const char *name = code_name(GC_Pattern_ColorCode_ByIndex(colorIndex));
    if (colorIndex < 0 || colorIndex >= UNITS) return 0;
    return sc_fill(name, (int)strlen(name), 1, buffer, len);
}

EXPORT int32_t GC_Pattern_UnitIdList_Get(int32_t colorIndex, void *buffer, int32_t *pCount)
{
    int32_t id = colorIndex + 1;
    if (colorIndex < 0 || colorIndex >= UNITS) return 0;
    return sc_fill(&id, 1, 4, buffer, pCount);
}

/* A unit's name is its id's number (ASCII). */
EXPORT int32_t GC_Pattern_UnitId2UnitName(int32_t unitId, void *buffer, int32_t *len)
{
    char name[16];
    if (!unit_ok(unitId)) return 0;
    int n = snprintf(name, sizeof name, "%d", unitId);
    return sc_fill(name, n, 1, buffer, len);
}

EXPORT int32_t GC_Pattern_RipColorInfoList_Get(void *buffer, int32_t *len)
{
    int32_t codes[UNITS];
    for (int i = 0; i < UNITS; i++) codes[i] = GC_CartInfo_ColorCode_ByUnitId(i + 1);
    return sc_fill(codes, UNITS, 4, buffer, len);
}

/* ---- horizontal calibration values, by SHorizonCaliInfo_Key (speed, xResolution, waveformMode) ---- */

static const char *horizon_key(const char *what, const void *cali, long long unitId, char *out, int size)
{
    char h[2 * SIZEOF_SHorizonCaliInfo_Key + 1];
    snprintf(out, size, "GC_CaliInfo_Horizon_%s|%s|%lld", what, sc_hex(cali, SIZEOF_SHorizonCaliInfo_Key, h), unitId);
    return out;
}

EXPORT float GC_CaliInfo_Horizon_BiDir_Left2Right_Get(void *key_)
{
    char k[256];
    float v = 0;
    if (key_) sc_get(horizon_key("BiDir_Left2Right", key_, 0, k, sizeof k), &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CaliInfo_Horizon_BiDir_Left2Right_Update(void *key_, float biDir_Increase)
{
    char k[256];
    float v = GC_CaliInfo_Horizon_BiDir_Left2Right_Get(key_) + biDir_Increase;
    if (!key_) return 0;
    sc_set(horizon_key("BiDir_Left2Right", key_, 0, k, sizeof k), &v, sizeof v);
    return 1;
}

/* SHorizonCaliInfo_Unit: unitId (given), left2Right, right2Left */
EXPORT int32_t GC_CaliInfo_Horizon_UnitInfo_Get_ByUnitId(void *key_, void *info)
{
    char k[256];
    int32_t d[3] = { 0, 0, 0 };
    if (!key_ || !info) return 0;
    memcpy(d, info, 4);
    sc_get(horizon_key("UnitInfo", key_, d[0], k, sizeof k), d + 1, 8);
    memcpy(info, d, sizeof d);
    return 1;
}

EXPORT int32_t GC_CaliInfo_Horizon_UnitInfo_Update_ByUnitId(void *key_, int32_t unitId, int32_t left2Right_Increase, int32_t right2Left_Increase)
{
    char k[256];
    int32_t d[3] = { unitId, 0, 0 };
    if (!key_ || !GC_CaliInfo_Horizon_UnitInfo_Get_ByUnitId(key_, d)) return 0;
    d[1] += left2Right_Increase;
    d[2] += right2Left_Increase;
    sc_set(horizon_key("UnitInfo", key_, unitId, k, sizeof k), d + 1, 8);
    return 1;
}

/* ---- sensors, by SSensorConfigParam.sensorIndex (its fourth field) ---- */

EXPORT int32_t GC_SensorConfig_SensorConfigParam_Get_Single(int32_t sensorIndex, void *param)
{
    char key[64];
    if (!param) return 0;
    snprintf(key, sizeof key, "GC_SensorConfig_SensorConfigParam|%d", (int)sensorIndex);
    if (!sc_get(key, param, SIZEOF_SSensorConfigParam)) {
        memset(param, 0, SIZEOF_SSensorConfigParam);
        memcpy((char *)param + 12, &sensorIndex, 4);
    }
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorConfigParam_Update(void *param)
{
    char key[64];
    int32_t sensorIndex;
    if (!param) return 0;
    memcpy(&sensorIndex, (char *)param + 12, 4);
    snprintf(key, sizeof key, "GC_SensorConfig_SensorConfigParam|%d", (int)sensorIndex);
    sc_set(key, param, SIZEOF_SSensorConfigParam);
    return 1;
}

/* ---- step calibration records, by the nozzle count of the step ---- */

#define STEP_PULSE_PER_INCH 10000
#define HEAD_Y_DPI 180

EXPORT double GC_CaliInfo_Step_PulsePerInch(void)
{
    return STEP_PULSE_PER_INCH;
}

/* SSingleStepParam: headNozzle, pulse, correctDetailNozzle. A step never set moves its nozzles'
 * height at the head's Y resolution. */
EXPORT int32_t GC_CaliInfo_Step_StepParam_Get(int32_t headNozzle, void *singleStepParam)
{
    char key[64];
    int32_t d[3] = { headNozzle, (int32_t)((long long)headNozzle * STEP_PULSE_PER_INCH / HEAD_Y_DPI), 0 };
    if (!singleStepParam) return 0;
    snprintf(key, sizeof key, "GC_CaliInfo_Step_StepParam|%lld", (long long)headNozzle);
    if (!sc_get(key, singleStepParam, SIZEOF_SSingleStepParam)) memcpy(singleStepParam, d, sizeof d);
    return 1;
}

/* The record is kept under its own headNozzle. */
EXPORT int32_t GC_CaliInfo_Step_StepParam_Set(void *singleStepParam)
{
    char key[64];
    int32_t headNozzle;
    if (!singleStepParam) return 0;
    memcpy(&headNozzle, singleStepParam, 4);
    snprintf(key, sizeof key, "GC_CaliInfo_Step_StepParam|%lld", (long long)headNozzle);
    sc_set(key, singleStepParam, SIZEOF_SSingleStepParam);
    return 1;
}

EXPORT int32_t GC_CaliInfo_Step_StepParam_Reset(int32_t headNozzle)
{
    char key[64];
    snprintf(key, sizeof key, "GC_CaliInfo_Step_StepParam|%lld", (long long)headNozzle);
    sc_del(key);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_BaseStepHeadNozzleCount_Current(void);

/* The base step, until one is set, is the step record of the base step's nozzle count. */
EXPORT int32_t GC_CaliInfo_Step_BaseStepParam_Get(void *singleStepParam)
{
    if (singleStepParam && !sc_get("GC_CaliInfo_Step_BaseStepParam", singleStepParam, SIZEOF_SSingleStepParam))
        GC_CaliInfo_Step_StepParam_Get(GC_CaliConfig_Step_BaseStepHeadNozzleCount_Current(), singleStepParam);
    return 1;
}

/* A config file's version, by folder and file name: the highest one set is its max version. */
EXPORT int32_t GC_FileVersion_SetVersion(const char *dirFullPath, const char *fileName, int32_t version)
{
    char key[1024];
    int32_t max = 0;
    snprintf(key, sizeof key, "GC_FileVersion|%s|%s", dirFullPath ? dirFullPath : "", fileName ? fileName : "");
    sc_get(key, &max, sizeof max);
    if (version > max) sc_set(key, &version, sizeof version);
    return 1;
}

EXPORT int32_t GC_FileVersion_GetMaxVersion(const char *dirFullPath, const char *fileName)
{
    char key[1024];
    int32_t max = 0;
    snprintf(key, sizeof key, "GC_FileVersion|%s|%s", dirFullPath ? dirFullPath : "", fileName ? fileName : "");
    sc_get(key, &max, sizeof max);
    return max;
}

EXPORT double GC_ActualHeadLayout_GroupSpace_mm_Get(int32_t groupIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ActualHeadLayout_GroupSpace_mm|%lld", (long long)groupIndex);
    double v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ActualHeadLayout_GroupSpace_mm_Set(int32_t groupIndex, double space_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ActualHeadLayout_GroupSpace_mm|%lld", (long long)groupIndex);
    double v_ = (double)space_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT double GC_ActualHeadLayout_HeadSpace_mm_Get(int32_t groupIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ActualHeadLayout_HeadSpace_mm|%lld", (long long)groupIndex);
    double v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ActualHeadLayout_HeadSpace_mm_Set(int32_t groupIndex, double space_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ActualHeadLayout_HeadSpace_mm|%lld", (long long)groupIndex);
    double v_ = (double)space_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_ActualHeadLayout_ShowUIHeadSpace(void)
{
    return 1;
}

EXPORT int32_t GC_AutoVoltage_Enable_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_AutoVoltage_Enable");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_AutoVoltage_HeadBaseVoltage_Get(int32_t headId, void *buffer, int32_t*pointCount)
{
    char key[512];
    snprintf(key, sizeof key, "GC_AutoVoltage_HeadBaseVoltage|%lld", (long long)headId);
    static const uint8_t def0[8];
    if (!sc_fill_key(key, 8, def0, 1, buffer, pointCount)) return 0;
    return 1;
}

EXPORT int32_t GC_AutoVoltage_HeadBaseVoltage_Set(int32_t headId, void *voltageParam, int32_t pointCount)
{
    char key[512];
    snprintf(key, sizeof key, "GC_AutoVoltage_HeadBaseVoltage|%lld", (long long)headId);
    sc_set(key, voltageParam, (int)pointCount * 8);
    return 1;
}

EXPORT int32_t GC_AutoVoltage_UseVoltageCurve_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_AutoVoltage_UseVoltageCurve");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_AutoVoltage_UseVoltageCurve_Set(int32_t useVoltageCurve)
{
    char key[512];
    snprintf(key, sizeof key, "GC_AutoVoltage_UseVoltageCurve");
    int32_t v_ = (int32_t)useVoltageCurve;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_BasicConfig_AddJobHeight_Head_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_AddJobHeight_Head_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_AddJobHeight_Head_mm_Set(float headValue_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_AddJobHeight_Head_mm");
    float v_ = (float)headValue_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_BasicConfig_AddJobHeight_Tail_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_AddJobHeight_Tail_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_AddJobHeight_Tail_mm_Set(float tailValue_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_AddJobHeight_Tail_mm");
    float v_ = (float)tailValue_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_BasicConfig_BasicCommonParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_BasicCommonParam");
    if (param && !sc_get(key, param, 2)) memset(param, 0, 2);
    return 1;
}

EXPORT int32_t GC_BasicConfig_BasicCommonParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_BasicCommonParam");
    sc_set(key, param, 2);
    return 1;
}

EXPORT int32_t GC_BasicConfig_EnableUV_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_EnableUV");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_EnableUV_Set(int32_t enableUV)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_EnableUV");
    int32_t v_ = (int32_t)enableUV;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_BasicConfig_OriginParam_Y_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_OriginParam_Y");
    static const uint8_t d_[] = { 1, 0, 0, 0 };
    if (param && !sc_get(key, param, 21)) { memset(param, 0, 21); memcpy(param, d_, sizeof d_ < 21 ? sizeof d_ : 21); }
    return 1;
}

EXPORT int32_t GC_BasicConfig_OriginParam_Y_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_OriginParam_Y");
    sc_set(key, param, 21);
    return 1;
}

EXPORT int32_t GC_BasicConfig_PrintSpeedMode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_PrintSpeedMode");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_PrintSpeedMode_Set(int32_t speed)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_PrintSpeedMode");
    int32_t v_ = (int32_t)speed;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_BasicConfig_SimulatePrint_Step_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_SimulatePrint_Step");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_SimulatePrint_Step_Set(int32_t step)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_SimulatePrint_Step");
    int32_t v_ = (int32_t)step;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_BasicConfig_UseRipFileSetting_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_UseRipFileSetting");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_UseRipFileSetting_Set(int32_t useRipFileSetting)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_UseRipFileSetting");
    int32_t v_ = (int32_t)useRipFileSetting;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_BasicConfig_XOffset_mm_4Calibration_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XOffset_mm_4Calibration");
    float v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_XOffset_mm_4Calibration_Set(float xOffset_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XOffset_mm_4Calibration");
    float v_ = (float)xOffset_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_BasicConfig_XOffset_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XOffset_mm");
    float v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_XOffset_mm_Set(float offset)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XOffset_mm");
    float v_ = (float)offset;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_BasicConfig_XOrigin_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XOrigin_mm");
    float v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_XOrigin_mm_Set(float origin)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XOrigin_mm");
    float v_ = (float)origin;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_BasicConfig_XScanMode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XScanMode");
    int32_t v = 5;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_BasicConfig_XScanMode_Set(int32_t xScanMode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_BasicConfig_XScanMode");
    int32_t v_ = (int32_t)xScanMode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Bidirection_DotSizeMode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Bidirection_DotSizeMode");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CaliConfig_Bidirection_DotSizeMode_Set(int32_t mode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Bidirection_DotSizeMode");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Bidirection_DotSizeMode_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Bidirection_DotSizeMode_SupportList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_CaliConfig_CheckNozzle_CheckNozzleParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_CheckNozzle_CheckNozzleParam");
    if (param && !sc_get(key, param, 32)) memset(param, 0, 32);
    return 1;
}

EXPORT int32_t GC_CaliConfig_CheckNozzle_CheckNozzleParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_CheckNozzle_CheckNozzleParam");
    sc_set(key, param, 32);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Horizon_BaseDrawUnitId_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Horizon_BaseDrawUnitId");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CaliConfig_Horizon_Param_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Horizon_Param");
    static const uint8_t d_[] = { 1, 0, 0, 0, 0, 0, 0, 0, 3, 0, 0, 0, 208, 2, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 };
    if (param && !sc_get(key, param, 24)) { memset(param, 0, 24); memcpy(param, d_, sizeof d_ < 24 ? sizeof d_ : 24); }
    return 1;
}

EXPORT int32_t GC_CaliConfig_Horizon_Param_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Horizon_Param");
    sc_set(key, param, 24);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Horizon_SelectedUnitIdList_Set(void *buffer, int32_t count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Horizon_SelectedUnitIdList");
    sc_set(key, buffer, (int)count * 4);
    return 1;
}

EXPORT int32_t GC_CaliConfig_LineLocation_ShowUI_LineLocation_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_LineLocation_ShowUI_LineLocation");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CaliConfig_LineLocation_UnitId_Calibration_Set(int32_t unitId)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_LineLocation_UnitId_Calibration");
    int32_t v_ = (int32_t)unitId;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_CaliConfig_LineLocation_UnitId_Standard_Set(int32_t unitId)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_LineLocation_UnitId_Standard");
    int32_t v_ = (int32_t)unitId;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_CaliConfig_LineLocation_Update(double unitNozzleCount_adjust)
{
    return 1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_Serialize(void)
{
    return 1;
}

EXPORT int32_t GC_CaliConfig_NozzleAbandon_UNA_Param_Get(int32_t unitId, void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_NozzleAbandon_UNA_Param|%lld", (long long)unitId);
    static const int32_t def0[] = { 0 };
    if (!sc_fill_key(key, 4, def0, 0, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_CaliConfig_Pattern_CaliPatternConfig_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Pattern_CaliPatternConfig");
    if (param && !sc_get(key, param, 12)) memset(param, 0, 12);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Pattern_CaliPatternConfig_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Pattern_CaliPatternConfig");
    sc_set(key, param, 12);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Pattern_DotSizeMode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Pattern_DotSizeMode");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CaliConfig_Pattern_DotSizeMode_Set(int32_t mode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Pattern_DotSizeMode");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Pattern_DotSizeMode_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Pattern_DotSizeMode_SupportList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_BaseStepHeadNozzleCount_Current(void)
{
    return 180;
}

EXPORT int32_t GC_CaliConfig_Step_BaseStepHeadNozzleCount_Max(void)
{
    return 180;
}

EXPORT int32_t GC_CaliConfig_Step_CaliPassNum_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_CaliPassNum_SupportList");
    static const int32_t def0[] = { 1, 2, 4 };
    if (!sc_fill_key(key, 4, def0, 3, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_ColorNozzleCount(void)
{
    return 180;
}

EXPORT int32_t GC_CaliConfig_Step_Common_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_Common");
    if (param && !sc_get(key, param, 13)) memset(param, 0, 13);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_Common_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_Common");
    sc_set(key, param, 13);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_Normal_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_Normal");
    if (param && !sc_get(key, param, 4)) memset(param, 0, 4);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_Normal_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_Normal");
    sc_set(key, param, 4);
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_Prepare_Get(void *prepareConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_Prepare");
    static const uint8_t d_[] = { 16, 39, 0, 0, 0, 0, 0, 63, 0, 0, 160, 64, 0, 0, 64, 64 };
    if (prepareConfig && !sc_get(key, prepareConfig, 16)) { memset(prepareConfig, 0, 16); memcpy(prepareConfig, d_, sizeof d_ < 16 ? sizeof d_ : 16); }
    return 1;
}

EXPORT int32_t GC_CaliConfig_Step_Prepare_Set(void *prepareConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliConfig_Step_Prepare");
    sc_set(key, prepareConfig, 16);
    return 1;
}

EXPORT int32_t GC_CaliInfo_Step_BaseStepParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliInfo_Step_BaseStepParam");
    sc_set(key, param, 12);
    return 1;
}

EXPORT int32_t GC_CaliInfo_Vertical_ClearAll(void)
{
    return 1;
}

EXPORT double GC_CaliInfo_Vertical_YOffset_F2B_mm_Get(int32_t unitId)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CaliInfo_Vertical_YOffset_F2B_mm|%lld", (long long)unitId);
    double v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CartInfo_CartHeadBaseInfo_Get(void *info)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CartInfo_CartHeadBaseInfo");
    static const uint8_t d_[] = { 4, 0, 0, 0, 180, 0, 0, 0, 180, 0, 0, 0 };
    if (info && !sc_get(key, info, 12)) { memset(info, 0, 12); memcpy(info, d_, sizeof d_ < 12 ? sizeof d_ : 12); }
    return 1;
}

EXPORT int32_t GC_CartInfo_ColorCode_Set(int32_t unitId, int32_t code, int32_t save2File)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CartInfo_ColorCode|%lld", (long long)unitId);
    sc_set(key, &code, sizeof code);
    return 1;
}

EXPORT int32_t GC_CartInfo_HeadResolution_Y_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CartInfo_HeadResolution_Y");
    int32_t v = 180;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT double GC_CartInfo_MaxOffset_X_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_CartInfo_MaxOffset_X_mm");
    double v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_CartInfo_Save2File(void)
{
    return 1;
}

EXPORT int32_t GC_ColorDensityParam_ColorDensity_Get(int32_t colorInfo)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorDensityParam_ColorDensity|%lld", (long long)colorInfo);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ColorDensityParam_ColorDensity_Set(int32_t colorInfo, int32_t density)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorDensityParam_ColorDensity|%lld", (long long)colorInfo);
    int32_t v_ = (int32_t)density;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_ColorDensityParam_InkSize_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorDensityParam_InkSize");
    if (param && !sc_get(key, param, 12)) memset(param, 0, 12);
    return 1;
}

EXPORT int32_t GC_ColorDensityParam_InkSize_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorDensityParam_InkSize");
    sc_set(key, param, 12);
    return 1;
}

EXPORT int32_t GC_ColorGroup_ColorConsistency(void)
{
    return 1;
}

EXPORT int32_t GC_ColorGroup_ColorInfoString_Get(const char *colorGroupKey, void *buffer, int32_t*capability)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_ColorInfoString|%s", (colorGroupKey ? colorGroupKey : ""));
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, capability)) return 0;
    return 1;
}

EXPORT int32_t GC_ColorGroup_Count_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_Count");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ColorGroup_CustomColorRipInfo_Get(const char *colorGroupKey, void *buffer, int32_t*capability)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_CustomColorRipInfo|%s", (colorGroupKey ? colorGroupKey : ""));
    static const int32_t def0[] = { 1, 2, 3, 4 };
    if (!sc_fill_key(key, 4, def0, 4, buffer, capability)) return 0;
    return 1;
}

EXPORT int32_t GC_ColorGroup_DisplayName_Get(const char *colorGroupKey, void *buffer, int32_t*capability)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_DisplayName|%s", (colorGroupKey ? colorGroupKey : ""));
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, capability)) return 0;
    return 1;
}

EXPORT int32_t GC_ColorGroup_IsContainBy(int32_t colorGroupIndex, const char *colorInfoString)
{
    return 1;
}

EXPORT int32_t GC_ColorGroup_IsMirror_X_Get(const char *colorGroupKey)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_IsMirror_X|%s", (colorGroupKey ? colorGroupKey : ""));
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ColorGroup_IsMirror_Y_Get(const char *colorGroupKey)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_IsMirror_Y|%s", (colorGroupKey ? colorGroupKey : ""));
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ColorGroup_Key_Get(int32_t colorGroupIndex, void *buffer, int32_t*capability)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_Key|%lld", (long long)colorGroupIndex);
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, capability)) return 0;
    return 1;
}

EXPORT int32_t GC_ColorGroup_YScanDir_Get(const char *colorGroupKey)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ColorGroup_YScanDir|%s", (colorGroupKey ? colorGroupKey : ""));
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ConfigFileVersion_Get(const char *fileFullPath)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ConfigFileVersion|%s", (fileFullPath ? fileFullPath : ""));
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ConfigType_Current_Name_Get(void *buffer, int32_t*stringLength)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ConfigType_Current_Name");
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, buffer, stringLength)) return 0;
    return 1;
}

EXPORT int32_t GC_ConfigType_Current_Name_Set(const char *elementBuffer)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ConfigType_Current_Name");
    uint16_t w_[1024]; int n_ = sc_a2w(elementBuffer, w_, 1024);
    sc_set(key, w_, n_ * 2);
    return 1;
}

EXPORT int32_t GC_DPConfig_DeleteFileAfterPrint_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_DeleteFileAfterPrint");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_DeleteFileAfterPrint_Set(int32_t enable)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_DeleteFileAfterPrint");
    int32_t v_ = (int32_t)enable;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPConfig_HotFolderPath_Get(void *buffer, int32_t*bufferLength)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_HotFolderPath");
    static const uint8_t def0[] = { 72, 111, 116, 70, 111, 108, 100, 101, 114 };
    if (!sc_fill_key(key, 1, def0, 9, buffer, bufferLength)) return 0;
    return 1;
}

EXPORT int32_t GC_DPConfig_HotFolderPath_Set(const char *hotRelativeDir, int32_t len)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_HotFolderPath");
    sc_set(key, hotRelativeDir, hotRelativeDir ? (int)strlen(hotRelativeDir) : 0);
    { char k2[600]; snprintf(k2, sizeof k2, "%s#1", key); sc_set(k2, &len, sizeof len); }
    return 1;
}

EXPORT int32_t GC_DPConfig_IsOnePass_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_IsOnePass");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_MediaTypeOnImportantSetting_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_MediaTypeOnImportantSetting");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_MediaTypeOnImportantSetting_Set(int32_t show)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_MediaTypeOnImportantSetting");
    int32_t v_ = (int32_t)show;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPConfig_OemCompanyName_Get(void *buffer, int32_t*bufferLength)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_OemCompanyName");
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, buffer, bufferLength)) return 0;
    return 1;
}

EXPORT int32_t GC_DPConfig_Serialize(void)
{
    return 1;
}

EXPORT int32_t GC_DPConfig_ShowSpecialAxis_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_ShowSpecialAxis");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_ShowSpecialAxis_Set(int32_t show)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_ShowSpecialAxis");
    int32_t v_ = (int32_t)show;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPConfig_ShowUI_BidirCorrection_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_ShowUI_BidirCorrection");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_ShowUI_BidirCorrection_Set(int32_t show)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_ShowUI_BidirCorrection");
    int32_t v_ = (int32_t)show;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPConfig_ShowUI_StepCorrection_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_ShowUI_StepCorrection");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_ShowUI_StepCorrection_Set(int32_t show)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_ShowUI_StepCorrection");
    int32_t v_ = (int32_t)show;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPConfig_Show_InkMultiple_Of_AllInk_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_Show_InkMultiple_Of_AllInk");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_StepJobLastWhite_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_StepJobLastWhite");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_StepJobLastWhite_Set(int32_t jump)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_StepJobLastWhite");
    int32_t v_ = (int32_t)jump;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPConfig_XGotoOrigion_WhenEndPrint_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_XGotoOrigion_WhenEndPrint");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPConfig_XGotoOrigion_WhenEndPrint_Set(int32_t xGotoOrigion_WhenEndPrint)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPConfig_XGotoOrigion_WhenEndPrint");
    int32_t v_ = (int32_t)xGotoOrigion_WhenEndPrint;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_DPOption_ColorCount_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_ColorCount_SupportList");
    static const int32_t def0[] = { 4 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_DPOption_PrinterCommonInfo_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_PrinterCommonInfo");
    if (param && !sc_get(key, param, 29)) memset(param, 0, 29);
    return 1;
}

EXPORT int32_t GC_DPOption_PrinterCommonInfo_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_PrinterCommonInfo");
    sc_set(key, param, 29);
    return 1;
}

EXPORT int32_t GC_DPOption_PrinterSupportBits_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_PrinterSupportBits");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DPOption_UIWaveFormList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_UIWaveFormList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_DPOption_WaveFormList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_WaveFormList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_DPOption_YAxisPosition_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DPOption_YAxisPosition_SupportList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_DeviceDriveParam_ControlColumnCount_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_ControlColumnCount");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DeviceDriveParam_DisplayAsCheckBox_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_DisplayAsCheckBox");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

/* A drive device's name is its index's number (ASCII). */
EXPORT int32_t GC_DeviceDriveParam_DriveIndex_2_DisplayName(int32_t driveIndex, void *buffer, int32_t*displayNameLen)
{
    char key[512], def0[16];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_DriveIndex_2_DisplayName|%lld", (long long)driveIndex);
    int n = snprintf(def0, sizeof def0, "%d", driveIndex);
    if (!sc_fill_key(key, 1, def0, n, buffer, displayNameLen)) return 0;
    return 1;
}

EXPORT int32_t GC_PurgeInk_ColorCodeList_Get(void *buffer, int32_t*count);

/* The drive devices are those the purge colours default to: one a colour, its place in the list. */
EXPORT int32_t GC_DeviceDriveParam_DriveParamIndexList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_DriveParamIndexList");
    int32_t def0[64], n = 0;
    GC_PurgeInk_ColorCodeList_Get(NULL, &n);
    for (int32_t i = 0; i < n && i < 64; i++) def0[i] = i;
    if (!sc_fill_key(key, 4, def0, n < 64 ? n : 64, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_DeviceDriveParam_GroupName_Get(void *buffer, int32_t*displayNameLen)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_GroupName");
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, displayNameLen)) return 0;
    return 1;
}

EXPORT int32_t GC_DeviceDriveParam_PrintingSignal_output_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_PrintingSignal_output");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_DeviceDriveParam_PrintingSignal_output_Set(int32_t deviceIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_DeviceDriveParam_PrintingSignal_output");
    int32_t v_ = (int32_t)deviceIndex;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_FeatherMode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherMode");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_FeatherMode_Set(int32_t mode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherMode");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_FeatherMode_SupportList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherMode_SupportList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_FeatherNozzlePercent_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherNozzlePercent");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_FeatherNozzlePercent_Set(int32_t percent)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherNozzlePercent");
    int32_t v_ = (int32_t)percent;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_FeatherNozzlePercent_SupportList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherNozzlePercent_SupportList");
    static const int32_t def0[] = { 0, 25, 50 };
    if (!sc_fill_key(key, 4, def0, 3, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_FeatherNozzleType_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherNozzleType");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_FeatherNozzleType_Set(int32_t type)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherNozzleType");
    int32_t v_ = (int32_t)type;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_FeatherNozzleType_SupportList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_FeatherNozzleType_SupportList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_GeneralConfigTool_AvailableOperationList_Get(const char *fileFullPath, void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_GeneralConfigTool_AvailableOperationList|%s", (fileFullPath ? fileFullPath : ""));
    static const int32_t def0[] = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
    if (!sc_fill_key(key, 4, def0, 17, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_HeadSubType_Count_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_HeadSubType_Count");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_HeadSubType_Name_Get(int32_t index, void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_HeadSubType_Name|%lld", (long long)index);
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_HeadSubType_SelectedIndex_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_HeadSubType_SelectedIndex");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_HeadSubType_SelectedIndex_Set(int32_t index)
{
    char key[512];
    snprintf(key, sizeof key, "GC_HeadSubType_SelectedIndex");
    int32_t v_ = (int32_t)index;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_Initialize(void)
{
    return 1;
}

EXPORT int32_t GC_InkChannelConfig_ConfigCount_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkChannelConfig_ConfigCount");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_InkChannelConfig_ConfigName_Get(int32_t configIndex, void *buffer, int32_t*stringLength)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkChannelConfig_ConfigName|%lld", (long long)configIndex);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, buffer, stringLength)) return 0;
    return 1;
}

/* The ink channels are the head layout's units (ids 1-4), one to a channel, as the ink tanks show them. */
EXPORT int32_t GC_InkChannelConfig_HeadCount_Get(int32_t configIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkChannelConfig_HeadCount|%lld", (long long)configIndex);
    int32_t v = UNITS;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_InkChannelConfig_InkChannelInfo_Get(int32_t configIndex, int32_t headIndex, int32_t unitIndex, void *value)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkChannelConfig_InkChannelInfo|%lld|%lld|%lld", (long long)configIndex, (long long)headIndex, (long long)unitIndex);
    int32_t d[3] = { headIndex, unitIndex, unit_ok(headIndex + 1) && unitIndex == 0 ? headIndex + 1 : 0 };   /* SInkChannelInfo */
    if (value && !sc_get(key, value, 12)) memcpy(value, d, 12);
    return 1;
}

EXPORT int32_t GC_InkChannelConfig_UnitCount_Get(int32_t configIndex, int32_t headIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkChannelConfig_UnitCount|%lld|%lld", (long long)configIndex, (long long)headIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_InkSensor_SubTank_InkTankParamList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkSensor_SubTank_InkTankParamList");
    static const uint8_t def0[] = { 1, 0, 0, 0, 0, 0, 0, 0, 20, 0, 0, 0, 60, 0, 0, 0, 2, 0, 0, 0, 1, 0, 0, 0, 20, 0, 0, 0, 60, 0, 0, 0, 3, 0, 0, 0, 2, 0, 0, 0, 20, 0, 0, 0, 60, 0, 0, 0, 4, 0, 0, 0, 3, 0, 0, 0, 20, 0, 0, 0, 60, 0, 0, 0 };
    if (!sc_fill_key(key, 16, def0, 4, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_InkSensor_SubTank_InkTankParamList_Set(void *buf, int32_t len)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkSensor_SubTank_InkTankParamList");
    sc_set(key, buf, (int)len * 16);
    return 1;
}

EXPORT int32_t GC_InkStripeParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkStripeParam");
    if (param && !sc_get(key, param, 18)) memset(param, 0, 18);
    return 1;
}

EXPORT int32_t GC_InkStripeParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_InkStripeParam");
    sc_set(key, param, 18);
    return 1;
}

EXPORT int32_t GC_JobBit_SupportList_Get(void *buffer, int32_t*nPrinterCount)
{
    char key[512];
    snprintf(key, sizeof key, "GC_JobBit_SupportList");
    static const int32_t def0[] = { 1, 2 };
    if (!sc_fill_key(key, 4, def0, 2, buffer, nPrinterCount)) return 0;
    return 1;
}

EXPORT int32_t GC_JobDataControllerParam_PrintParam_Get(void *printParam)
{
    char key[512];
    snprintf(key, sizeof key, "GC_JobDataControllerParam_PrintParam");
    if (printParam && !sc_get(key, printParam, 5)) memset(printParam, 0, 5);
    return 1;
}

EXPORT int32_t GC_JobDataControllerParam_PrintParam_Set(void *printParam)
{
    char key[512];
    snprintf(key, sizeof key, "GC_JobDataControllerParam_PrintParam");
    sc_set(key, printParam, 5);
    return 1;
}

EXPORT int32_t GC_LCDConfig_LcdMode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_LCDConfig_LcdMode");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_LCDConfig_LcdMode_Set(int32_t lcdMode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_LCDConfig_LcdMode");
    int32_t v_ = (int32_t)lcdMode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_Mechanical_ColorAlignment_ColorIndexList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_ColorAlignment_ColorIndexList");
    static const int32_t def0[] = { 0, 1, 2, 3 };
    if (!sc_fill_key(key, 4, def0, 4, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_Mechanical_ColorAlignment_ImageConfig_Get(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_ColorAlignment_ImageConfig");
    if (imageConfig && !sc_get(key, imageConfig, 16)) memset(imageConfig, 0, 16);
    return 1;
}

EXPORT int32_t GC_Mechanical_ColorAlignment_ImageConfig_Set(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_ColorAlignment_ImageConfig");
    sc_set(key, imageConfig, 16);
    return 1;
}

EXPORT int32_t GC_Mechanical_HACH_BaseHeadIndex_Get(int32_t lineIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACH_BaseHeadIndex|%lld", (long long)lineIndex);
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_Mechanical_HACH_BaseHeadIndex_Set(int32_t lineIndex, int32_t baseHeadIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACH_BaseHeadIndex|%lld", (long long)lineIndex);
    int32_t v_ = (int32_t)baseHeadIndex;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_Mechanical_HACH_Enable_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACH_Enable");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_Mechanical_HACH_Image_Get(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACH_Image");
    if (imageConfig && !sc_get(key, imageConfig, 20)) memset(imageConfig, 0, 20);
    return 1;
}

EXPORT int32_t GC_Mechanical_HACH_Image_Set(void *config)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACH_Image");
    sc_set(key, config, 20);
    return 1;
}

EXPORT int32_t GC_Mechanical_HACV_Image_Get(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACV_Image");
    if (imageConfig && !sc_get(key, imageConfig, 20)) memset(imageConfig, 0, 20);
    return 1;
}

EXPORT int32_t GC_Mechanical_HACV_Image_Set(void *config)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HACV_Image");
    sc_set(key, config, 20);
    return 1;
}

EXPORT int32_t GC_Mechanical_HeadVertical_ImageConfig_Get(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HeadVertical_ImageConfig");
    if (imageConfig && !sc_get(key, imageConfig, 28)) memset(imageConfig, 0, 28);
    return 1;
}

EXPORT int32_t GC_Mechanical_HeadVertical_ImageConfig_Set(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_HeadVertical_ImageConfig");
    sc_set(key, imageConfig, 28);
    return 1;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_ImageConfig_Get(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_ImageConfig");
    if (imageConfig && !sc_get(key, imageConfig, 24)) memset(imageConfig, 0, 24);
    return 1;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_ImageConfig_Set(void *imageConfig)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_ImageConfig");
    sc_set(key, imageConfig, 24);
    return 1;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_PrintSpeedList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_PrintSpeedList");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_PrintSpeed_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_PrintSpeed");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_PrintSpeed_Set(int32_t mode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_PrintSpeed");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_ResolutionList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_ResolutionList");
    static const int32_t def0[] = { 360, 720 };
    if (!sc_fill_key(key, 4, def0, 2, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_Resolution_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_Resolution");
    int32_t v = 720;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_Mechanical_SurfaceParallel_Resolution_Set(int32_t mode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_Mechanical_SurfaceParallel_Resolution");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_MoveCommonParam_AxisEnableParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_AxisEnableParam");
    static const uint8_t d_[] = { 1, 1, 1, 1 };
    if (param && !sc_get(key, param, 4)) { memset(param, 0, 4); memcpy(param, d_, sizeof d_ < 4 ? sizeof d_ : 4); }
    return 1;
}

EXPORT int32_t GC_MoveCommonParam_AxisEnableParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_AxisEnableParam");
    sc_set(key, param, 4);
    return 1;
}

EXPORT void GC_MoveCommonParam_AxisSpeedFreqRange_Get(int32_t motorId, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_AxisSpeedFreqRange|%lld", (long long)motorId);
    static const uint8_t d_[] = { 1, 0, 0, 0, 232, 3, 0, 0 };
    if (param && !sc_get(key, param, 8)) { memset(param, 0, 8); memcpy(param, d_, sizeof d_ < 8 ? sizeof d_ : 8); }
    return;
}

EXPORT int32_t GC_MoveCommonParam_MotorMoveParam_Get(int32_t type, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_MotorMoveParam|%lld", (long long)type);
    static const uint8_t d_[] = { 244, 1, 0, 0, 100, 0, 0, 0, 0, 0, 0, 0, 200, 0, 0, 0 };
    if (param && !sc_get(key, param, 16)) { memset(param, 0, 16); memcpy(param, d_, sizeof d_ < 16 ? sizeof d_ : 16); }
    return 1;
}

EXPORT int32_t GC_MoveCommonParam_MotorOriginType_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_MotorOriginType");
    if (param && !sc_get(key, param, 16)) memset(param, 0, 16);
    return 1;
}

EXPORT int32_t GC_MoveCommonParam_MotorOriginType_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_MotorOriginType");
    sc_set(key, param, 16);
    return 1;
}

EXPORT void GC_MoveCommonParam_XAccTimeRange_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_XAccTimeRange");
    static const uint8_t d_[] = { 205, 204, 204, 61, 0, 0, 0, 64 };
    if (param && !sc_get(key, param, 8)) { memset(param, 0, 8); memcpy(param, d_, sizeof d_ < 8 ? sizeof d_ : 8); }
    return;
}

EXPORT int32_t GC_MoveCommonParam_ZeroMotorBoardDirection_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_ZeroMotorBoardDirection");
    if (param && !sc_get(key, param, 16)) memset(param, 0, 16);
    return 1;
}

EXPORT int32_t GC_MoveCommonParam_ZeroMotorBoardDirection_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_MoveCommonParam_ZeroMotorBoardDirection");
    sc_set(key, param, 16);
    return 1;
}

EXPORT int32_t GC_PWCAutoClean_AutoCleanParam_BeforePrint_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCAutoClean_AutoCleanParam_BeforePrint");
    if (param && !sc_get(key, param, 41)) memset(param, 0, 41);
    return 1;
}

EXPORT int32_t GC_PWCAutoClean_AutoCleanParam_BeforePrint_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCAutoClean_AutoCleanParam_BeforePrint");
    sc_set(key, param, 41);
    return 1;
}

EXPORT int32_t GC_PWCAutoClean_AutoCleanParam_WhenPrint_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCAutoClean_AutoCleanParam_WhenPrint");
    if (param && !sc_get(key, param, 45)) memset(param, 0, 45);
    return 1;
}

EXPORT int32_t GC_PWCAutoClean_AutoCleanParam_WhenPrint_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCAutoClean_AutoCleanParam_WhenPrint");
    sc_set(key, param, 45);
    return 1;
}

EXPORT int32_t GC_PWCConfigTool_AdjustHeadHeight(int32_t adjust_pulse)
{
    return 1;
}

EXPORT int32_t GC_PWCConfigTool_AvailableOperationList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCConfigTool_AvailableOperationList");
    static const int32_t def0[] = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17 };
    if (!sc_fill_key(key, 4, def0, 17, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_PWCConfigTool_ShowUI(void)
{
    return 1;
}

EXPORT int32_t GC_PWCControllerParam_HeadProtectParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCControllerParam_HeadProtectParam");
    static const uint8_t d_[] = { 0, 0, 0, 0, 1, 0, 0, 0 };
    if (param && !sc_get(key, param, 6)) { memset(param, 0, 6); memcpy(param, d_, sizeof d_ < 6 ? sizeof d_ : 6); }
    return 1;
}

EXPORT int32_t GC_PWCControllerParam_HeadProtectParam_Set(void *param, int32_t serialize)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCControllerParam_HeadProtectParam");
    sc_set(key, param, 6);
    return 1;
}

EXPORT int32_t GC_PWCControllerParam_RunAutoHeadProtectProcessor_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCControllerParam_RunAutoHeadProtectProcessor");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PWCControllerParam_RunAutoHeadProtectProcessor_Set(int32_t run)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCControllerParam_RunAutoHeadProtectProcessor");
    int32_t v_ = (int32_t)run;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_PWCControllerParam_ShowUI_HeadProtect_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCControllerParam_ShowUI_HeadProtect");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PWCControllerParam_ShowUI_HeadProtect_Set(int32_t showUI_HeadProtect)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PWCControllerParam_ShowUI_HeadProtect");
    int32_t v_ = (int32_t)showUI_HeadProtect;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_Pattern_MaxHeadCountOfColor(void)
{
    return 1;
}

EXPORT int32_t GC_PreviewFilePath_Remove(const char *ripFilePath)
{
    return 1;
}

EXPORT int32_t GC_PrintHistory_Property_Cancelled_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_Cancelled|%lld", (long long)recordIndex);
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_JobFullPath_Get(int32_t recordIndex, void *buffer, int32_t*stringLength)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_JobFullPath|%lld", (long long)recordIndex);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, buffer, stringLength)) return 0;
    return 1;
}

EXPORT int32_t GC_PrintHistory_Property_PassNum_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PassNum|%lld", (long long)recordIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_PrintTime_Day_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintTime_Day|%lld", (long long)recordIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_PrintTime_Hour_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintTime_Hour|%lld", (long long)recordIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_PrintTime_Minute_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintTime_Minute|%lld", (long long)recordIndex);
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_PrintTime_Month_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintTime_Month|%lld", (long long)recordIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_PrintTime_Second_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintTime_Second|%lld", (long long)recordIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintHistory_Property_PrintTime_Year_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintTime_Year|%lld", (long long)recordIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT float GC_PrintHistory_Property_PrintedArea_m2_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintedArea_m2|%lld", (long long)recordIndex);
    float v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT float GC_PrintHistory_Property_PrintedLength_m_Get(int32_t recordIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintHistory_Property_PrintedLength_m|%lld", (long long)recordIndex);
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintWay_PrintWayItemInfo_Count_Get(const char *colorInfoStr)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintWay_PrintWayItemInfo_Count|%s", (colorInfoStr ? colorInfoStr : ""));
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintWay_PrintWayKey_Get(const char *colorInfoStr, int32_t index, void *buffer, int32_t*capability)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintWay_PrintWayKey|%s|%lld", (colorInfoStr ? colorInfoStr : ""), (long long)index);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, buffer, capability)) return 0;
    return 1;
}

EXPORT int32_t GC_PrintWay_PrintWayTypeInfo_ColorInfoString_Get(int32_t index, void *buffer, int32_t*capability)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintWay_PrintWayTypeInfo_ColorInfoString|%lld", (long long)index);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, buffer, capability)) return 0;
    return 1;
}

EXPORT int32_t GC_PrintWay_PrintWayTypeInfo_Count_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrintWay_PrintWayTypeInfo_Count");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PrintWay_Serialize(void)
{
    return 1;
}

EXPORT int32_t GC_PrinterName_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrinterName");
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_PrinterProperty_PrinterSubType_Current_Get(void *buffer, int32_t*len)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrinterProperty_PrinterSubType_Current");
    static const uint8_t def0[] = { 83, 116, 97, 110, 100, 97, 114, 100 };
    if (!sc_fill_key(key, 1, def0, 8, buffer, len)) return 0;
    return 1;
}

EXPORT int32_t GC_PrinterProperty_PrinterSubType_Current_Set(const char *eleBuffer)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PrinterProperty_PrinterSubType_Current");
    sc_set(key, eleBuffer, eleBuffer ? (int)strlen(eleBuffer) : 0);
    return 1;
}

/* The sub types are the folders of AssemblyData/Variable/<head board type>/, by name; Standard when
 * there is none. */
static int sub_type_dir(const struct dirent *d)
{
    return d->d_type == DT_DIR && d->d_name[0] != '.';
}

/* Their count, and in name the name of the one at index. */
static int sub_types(int32_t index, char *name, int size)
{
    char dir[1100];
    struct dirent **names;
    snprintf(dir, sizeof dir, "%s/%s", sc_variable_dir(), sc_board_type());
    int n = scandir(dir, &names, sub_type_dir, alphasort);
    snprintf(name, size, "%s", index >= 0 && index < n ? names[index]->d_name : "Standard");
    for (int i = 0; i < n; i++) free(names[i]);
    if (n >= 0) free(names);
    return n > 0 ? n : 1;
}

EXPORT int32_t GC_PrinterProperty_PrinterSubType_SupportCount_Get(void)
{
    char name[256];
    return sub_types(0, name, sizeof name);
}

EXPORT int32_t GC_PrinterProperty_PrinterSubType_Support_Get(int32_t index, void *buffer, int32_t*len)
{
    char name[256];
    int n = sub_types(index, name, sizeof name);
    return index >= 0 && index < n && sc_fill(name, (int)strlen(name), 1, buffer, len);
}

EXPORT int32_t GC_PurgeInk_ColorCodeList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PurgeInk_ColorCodeList");
    static const int32_t def0[] = { 1, 2, 3, 4 };
    if (!sc_fill_key(key, 4, def0, 4, buffer, count)) return 0;
    return 1;
}

/* A colour's device index (purge, spit mode) defaults to its place in the colour list, and an index to
 * the colour at that place; GC_PurgeInk_PurgeInfo_Update sets a purge colour's device. */
static int32_t list_code(int32_t (*list)(void *, int32_t *), int32_t index)
{
    int32_t codes[64], n = 64;
    list(codes, &n);
    return index >= 0 && index < n && index < 64 ? codes[index] : 0;
}

static int32_t list_index(int32_t (*list)(void *, int32_t *), int32_t code)
{
    int32_t codes[64], n = 64;
    list(codes, &n);
    for (int32_t i = 0; i < n && i < 64; i++) if (codes[i] == code) return i;
    return -1;
}

EXPORT int32_t GC_PurgeInk_ControlDeviceIndex_Get(int32_t colorCode);

/* A device answers for the first purge colour that uses it now, or by default where none does. */
EXPORT int32_t GC_PurgeInk_ColorCode_Get(int32_t controlDeviceIndex)
{
    int32_t codes[64], n = 64;
    GC_PurgeInk_ColorCodeList_Get(codes, &n);
    for (int32_t i = 0; i < n && i < 64; i++)
        if (GC_PurgeInk_ControlDeviceIndex_Get(codes[i]) == controlDeviceIndex) return codes[i];
    return list_code(GC_PurgeInk_ColorCodeList_Get, controlDeviceIndex);
}

EXPORT int32_t GC_PurgeInk_ControlDeviceIndex_Get(int32_t colorCode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PurgeInk_ControlDeviceIndex|%lld", (long long)colorCode);
    int32_t v = list_index(GC_PurgeInk_ColorCodeList_Get, colorCode);
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_PurgeInk_DisplayName_Get(int32_t colorCode, void *buffer, int32_t*displayNameLen)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PurgeInk_DisplayName|%lld", (long long)colorCode);
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, displayNameLen)) return 0;
    return 1;
}

EXPORT int32_t GC_PurgeInk_PurgeInfo_Update(int32_t colorCode, int32_t controlDeviceIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_PurgeInk_ControlDeviceIndex|%lld", (long long)colorCode);
    sc_set(key, &controlDeviceIndex, sizeof controlDeviceIndex);
    return 1;
}

EXPORT int32_t GC_SensorConfig_AutoMediaPositionParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_AutoMediaPositionParam");
    static const uint8_t d_[] = { 1, 0, 0, 0, 64, 25, 1, 0, 0, 0, 0, 0 };
    if (param && !sc_get(key, param, 12)) { memset(param, 0, 12); memcpy(param, d_, sizeof d_ < 12 ? sizeof d_ : 12); }
    return 1;
}

EXPORT int32_t GC_SensorConfig_AutoMediaPositionParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_AutoMediaPositionParam");
    sc_set(key, param, 12);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorConfigParam_Get(void *buffer, int32_t*sensorCount)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorConfigParam");
    static const uint8_t def0[16];
    if (!sc_fill_key(key, 16, def0, 1, buffer, sensorCount)) return 0;
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorIndex_Get(void *buffer, int32_t*sensorCount)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorIndex");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, sensorCount)) return 0;
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_Emergency_Get(void *retParam)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_Emergency");
    if (retParam && !sc_get(key, retParam, 8)) memset(retParam, 0, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_Emergency_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_Emergency");
    sc_set(key, param, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_ExistInk_Get(void *retParam)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_ExistInk");
    if (retParam && !sc_get(key, retParam, 8)) memset(retParam, 0, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_ExistInk_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_ExistInk");
    sc_set(key, param, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_ExistMedia_Get(void *retParam)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_ExistMedia");
    if (retParam && !sc_get(key, retParam, 8)) memset(retParam, 0, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_ExistMedia_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_ExistMedia");
    sc_set(key, param, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_PrintStart_Get(void *retParam)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_PrintStart");
    if (retParam && !sc_get(key, retParam, 8)) memset(retParam, 0, 8);
    return 1;
}

EXPORT int32_t GC_SensorConfig_SensorParam_PrintStart_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SensorConfig_SensorParam_PrintStart");
    sc_set(key, param, 8);
    return 1;
}

EXPORT int32_t GC_SpeedValue_Selected_Get(int32_t speedMode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpeedValue_Selected|%lld", (long long)speedMode);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_SpeedValue_Selected_Job(void)
{
    return 1;
}

EXPORT int32_t GC_SpeedValue_Selected_Set(int32_t speedMode, int32_t speedValue)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpeedValue_Selected|%lld", (long long)speedMode);
    int32_t v_ = (int32_t)speedValue;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_SpeedValue_SpeedMax_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpeedValue_SpeedMax");
    int32_t v = 1000;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_SpeedValue_SpeedMin_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpeedValue_SpeedMin");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_SpitModeInfo_ColorCodeList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpitModeInfo_ColorCodeList");
    static const int32_t def0[] = { 1, 2, 3, 4 };
    if (!sc_fill_key(key, 4, def0, 4, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_SpitModeInfo_ColorCode_Get(int32_t spitModeIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpitModeInfo_ColorCode|%lld", (long long)spitModeIndex);
    int32_t v = list_code(GC_SpitModeInfo_ColorCodeList_Get, spitModeIndex);
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_SpitModeInfo_DisplayName_Get(int32_t colorCode, void *buffer, int32_t*displayNameLen)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpitModeInfo_DisplayName|%lld", (long long)colorCode);
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, buffer, displayNameLen)) return 0;
    return 1;
}

EXPORT int32_t GC_SpitModeInfo_SpitModeIndex_Get(int32_t colorCode)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpitModeInfo_SpitModeIndex|%lld", (long long)colorCode);
    int32_t v = list_index(GC_SpitModeInfo_ColorCodeList_Get, colorCode);
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_SpitModeInfo_SpitModeInfo_Update(int32_t colorCode, int32_t spitModeIndex)
{
    return 1;
}

EXPORT int32_t GC_SpitSlotParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpitSlotParam");
    if (param && !sc_get(key, param, 9)) memset(param, 0, 9);
    return 1;
}

EXPORT int32_t GC_SpitSlotParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SpitSlotParam");
    sc_set(key, param, 9);
    return 1;
}

EXPORT int32_t GC_SupportPassNumList_Get(int32_t xJobResolution, int32_t yJobResolution, void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_SupportPassNumList|%lld|%lld", (long long)xJobResolution, (long long)yJobResolution);
    static const int32_t def0[] = { 1, 2, 4 };
    if (!sc_fill_key(key, 4, def0, 3, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_UnInitialize(void)
{
    return 1;
}

EXPORT int32_t GC_VelreVia_HeadIndexList_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_VelreVia_HeadIndexList");
    static const int32_t def0[] = { 0 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, count)) return 0;
    return 1;
}

EXPORT float GC_VelreVia_MaxTime_us(void)
{
    return 100;
}

EXPORT float GC_VelreVia_MaxVoltage_v(void)
{
    return 40;
}

EXPORT float GC_VelreVia_MinVoltage_v(void)
{
    return 0;
}

EXPORT int32_t GC_VelreVia_ShowUI(void)
{
    return 1;
}

EXPORT int32_t GC_VelreVia_UnitId_Get(int32_t headIndex, int32_t unitIndex)
{
    char key[512];
    snprintf(key, sizeof key, "GC_VelreVia_UnitId|%lld|%lld", (long long)headIndex, (long long)unitIndex);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_VelreVia_UnitIndexList_Get(int32_t headIndex, void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "GC_VelreVia_UnitIndexList|%lld", (long long)headIndex);
    static const int32_t def0[] = { 0, 1, 2, 3 };
    if (!sc_fill_key(key, 4, def0, 4, buffer, count)) return 0;
    return 1;
}

EXPORT int32_t GC_XFireResolution_Max_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XFireResolution_Max");
    int32_t v = 720;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_XFireResolution_Max_Set(int32_t res)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XFireResolution_Max");
    int32_t v_ = (int32_t)res;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_XFireResolution_Max_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XFireResolution_Max_SupportList");
    static const int32_t def0[] = { 720 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_XFireResolution_Min_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XFireResolution_Min");
    int32_t v = 360;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_XJobResolution_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XJobResolution_SupportList");
    static const int32_t def0[] = { 360, 720 };
    if (!sc_fill_key(key, 4, def0, 2, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_XPrinterResolution_Max_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XPrinterResolution_Max");
    int32_t v = 720;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_XPrinterResolution_Max_Set(int32_t xMaxResolution)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XPrinterResolution_Max");
    int32_t v_ = (int32_t)xMaxResolution;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_XPrinterResolution_Min_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XPrinterResolution_Min");
    int32_t v = 360;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_XPrinterResolution_Min_Set(int32_t xMinResolution)
{
    char key[512];
    snprintf(key, sizeof key, "GC_XPrinterResolution_Min");
    int32_t v_ = (int32_t)xMinResolution;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_YJobResolution_SupportList_Get(void *buffer, int32_t*num)
{
    char key[512];
    snprintf(key, sizeof key, "GC_YJobResolution_SupportList");
    static const int32_t def0[] = { 360, 720 };
    if (!sc_fill_key(key, 4, def0, 2, buffer, num)) return 0;
    return 1;
}

EXPORT int32_t GC_ZAxisParam_Exist_HeadUpDown_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_Exist_HeadUpDown");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_Exist_HeadUpDown_Set(int32_t exist)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_Exist_HeadUpDown");
    int32_t v_ = (int32_t)exist;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_ZAxisParam_MaximumPos_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MaximumPos_mm");
    float v = 50;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_MaximumPos_mm_Set(float maxPos_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MaximumPos_mm");
    float v_ = (float)maxPos_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm");
    float v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm_Set(float offset)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm");
    float v_ = (float)offset;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm");
    float v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Set(float offset)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm");
    float v_ = (float)offset;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_ZAxisParam_MoveZBeforePrint_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MoveZBeforePrint");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_MoveZBeforePrint_Set(int32_t moveZBeforePrint)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_MoveZBeforePrint");
    int32_t v_ = (int32_t)moveZBeforePrint;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_ZAxisParam_OriginPos_pulse_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_OriginPos_pulse");
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_OriginPos_pulse_Set(int32_t originPos_pulse)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_OriginPos_pulse");
    int32_t v_ = (int32_t)originPos_pulse;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float GC_ZAxisParam_PrintHeight_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_PrintHeight_mm");
    float v = 2;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_PrintHeight_mm_Set(float printHeight_mm)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_PrintHeight_mm");
    float v_ = (float)printHeight_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t GC_ZAxisParam_PulsePerInch_Z_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_PulsePerInch_Z");
    int32_t v = 10000;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT int32_t GC_ZAxisParam_PulsePerInch_Z_Set(int32_t pulsePerInch)
{
    char key[512];
    snprintf(key, sizeof key, "GC_ZAxisParam_PulsePerInch_Z");
    int32_t v_ = (int32_t)pulsePerInch;
    sc_set(key, &v_, sizeof v_);
    return 1;
}
