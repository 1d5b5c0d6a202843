/*
 * Stand-in for UpperConfig.dll, the printer driver's job list: each job added from a file gets a
 * handle, whose getters answer from that file (its path, and the job's figures the file starts with;
 * a file that is no job is not added) and whose setters keep their values. The list, with each job's
 * values, is kept when serialized (UC_JobList, in JobList.xml) and read back at each start.
 */
#include "stub.h"
#include "structs.h"
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAXJOB 1024
typedef struct { char path[1024]; sc_rip_info info; } job;
static job *jobs[MAXJOB];
static int njob;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int job_index(void *handle)
{
    for (int i = 0; i < njob; i++) if (jobs[i] == handle) return i;
    return -1;
}

/* The kept list: each job's path with its NUL, then each of its values (the key without the job's
 * handle, its NUL, the size and the data), then a NUL. */
typedef struct { sc_bytes b; const char *handle; } saving;

static void save_value(void *arg, const char *key, const void *data, int size)
{
    saving *s = arg;
    const char *h = strstr(key, s->handle), *rest = h + strlen(s->handle);
    if (*rest && *rest != '|') return;
    sc_put(&s->b, key, (int)(h - key));
    sc_put(&s->b, rest, (int)strlen(rest) + 1);
    sc_put(&s->b, &size, 4);
    sc_put(&s->b, data, size);
}

EXPORT void *UC_JobInformation_Add(const char *jobFileFullPath, uint8_t serialize);
EXPORT uint8_t UC_JobInformationList_Serialize(void);
static int generation = -1;

/* The kept list replaces this run's: each job whose file still reads as a job comes back with its
 * values, under its new handle. */
EXPORT uint8_t UC_Initialize(void)
{
    int size = sc_len("UC_JobList"), p = 0;
    uint8_t *data = malloc(size > 0 ? size : 1);
    char key[1100];
    generation = sc_generation();
    sc_get("UC_JobList", data, size);
    pthread_mutex_lock(&lock);
    njob = 0;
    pthread_mutex_unlock(&lock);
    while (p < size) {
        void *j = UC_JobInformation_Add((char *)data + p, 0);
        p += (int)strlen((char *)data + p) + 1;
        while (data[p]) {
            const char *name = (char *)data + p, *bar = strchr(name, '|');
            int len = bar ? (int)(bar - name) : (int)strlen(name), n;
            p += (int)strlen(name) + 1;
            memcpy(&n, data + p, 4);
            snprintf(key, sizeof key, "%.*s|%p%s", len, name, j, name + len);
            if (j) sc_set(key, data + p + 4, n);
            p += 4 + n;
        }
        p++;
    }
    free(data);
    return 1;
}

/* At the first call after the files are read again (a start), the kept list. */
static void current(void) { if (generation != sc_generation()) UC_Initialize(); }

EXPORT uint8_t UC_UnInitialize(void) { return 1; }

EXPORT void *UC_JobInformation_Add(const char *jobFileFullPath, uint8_t serialize)
{
    current();
    job *j = calloc(1, sizeof *j);
    if (!sc_rip_job_info(jobFileFullPath, &j->info)) {
        free(j);
        return NULL;
    }
    snprintf(j->path, sizeof j->path, "%s", jobFileFullPath);
    pthread_mutex_lock(&lock);
    if (njob < MAXJOB) jobs[njob++] = j;
    else { free(j); j = NULL; }
    pthread_mutex_unlock(&lock);
    if (j && serialize) UC_JobInformationList_Serialize();
    return j;
}

EXPORT uint8_t UC_JobInformation_Remove(void *jobInformation, uint8_t serialize)
{
    current();
    pthread_mutex_lock(&lock);
    int i = job_index(jobInformation);
    if (i >= 0) {
        memmove(jobs + i, jobs + i + 1, (njob - i - 1) * sizeof *jobs);
        njob--;
    }
    pthread_mutex_unlock(&lock);
    if (i >= 0 && serialize) UC_JobInformationList_Serialize();
    return i >= 0;   /* the handle stays readable: the program may still hold it */
}

EXPORT int32_t UC_JobInformation_Count_Get(void)
{
    current();
    return njob;
}

EXPORT void *UC_JobInformation_Get(int32_t index)
{
    void *j = NULL;
    current();
    pthread_mutex_lock(&lock);
    if (index >= 0 && index < njob) j = jobs[index];
    pthread_mutex_unlock(&lock);
    return j;
}

/* Counts in chars (UTF-16), without a terminating NUL. */
EXPORT uint8_t UC_JobInformation_FileFullPath_Get(void *jobInformation, void *elementBuffer, int32_t *elementBufferCount)
{
    job *j = jobInformation;
    uint16_t w[1024];
    if (!j) return 0;
    int n = sc_a2w(j->path, w, 1024);
    return (uint8_t)sc_fill(w, n, 2, elementBuffer, elementBufferCount);
}

EXPORT uint8_t UC_JobInformation_RipJobInfo_Get(void *jobInformation, void *ripJobInfo)
{
    job *j = jobInformation;
    if (!j || !ripJobInfo) return 0;
    memcpy(ripJobInfo, &j->info, SIZEOF_SRipJobInfo);
    return 1;
}

static sc_rip_info *info_of(void *jobInformation) { return &((job *)jobInformation)->info; }

EXPORT float UC_JobInformation_Width_mm_Get(void *jobInformation)
{
    return info_of(jobInformation)->width * 25.4f / info_of(jobInformation)->xResolution;
}

EXPORT float UC_JobInformation_Height_mm_Get(void *jobInformation)
{
    return info_of(jobInformation)->height * 25.4f / info_of(jobInformation)->yResolution;
}

EXPORT int32_t UC_JobInformation_Resolution_X_Get(void *jobInformation) { return info_of(jobInformation)->xResolution; }
EXPORT int32_t UC_JobInformation_Resolution_Y_Get(void *jobInformation) { return info_of(jobInformation)->yResolution; }
EXPORT int32_t UC_JobInformation_BitsPerPixel_Get(void *jobInformation) { return info_of(jobInformation)->bitsPerPixel; }

EXPORT uint8_t UC_JobInformationList_Serialize(void)
{
    saving s = { { NULL, 0 }, NULL };
    char handle[32];
    current();
    pthread_mutex_lock(&lock);
    for (int i = 0; i < njob; i++) {
        snprintf(handle, sizeof handle, "|%p", (void *)jobs[i]);
        s.handle = handle;
        sc_put(&s.b, jobs[i]->path, (int)strlen(jobs[i]->path) + 1);
        sc_each(handle, save_value, &s);
        sc_put(&s.b, "", 1);
    }
    pthread_mutex_unlock(&lock);
    sc_set("UC_JobList", s.b.data, s.b.size);
    free(s.b.data);
    return 1;
}

EXPORT int32_t UC_JobInformation_ColorGroupCount_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_ColorGroupCount|%p", jobInformation);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_ColorGroupKey_Get(void *jobInformation, int32_t index, void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_ColorGroupKey|%p|%lld", jobInformation, (long long)index);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT uint8_t UC_JobInformation_CopyConfig_Get(void *jobInformation, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CopyConfig|%p", jobInformation);
    static const uint8_t d_[] = { 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
    if (param && !sc_get(key, param, 16)) { memset(param, 0, 16); memcpy(param, d_, sizeof d_ < 16 ? sizeof d_ : 16); }
    return 1;
}

EXPORT uint8_t UC_JobInformation_CopyConfig_Set(void *jobInformation, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CopyConfig|%p", jobInformation);
    sc_set(key, param, 16);
    return 1;
}

EXPORT int32_t UC_JobInformation_CustomColorParam_DotSizeMode_Get(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_DotSizeMode|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_CustomColorParam_DotSizeMode_Set(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo, int32_t dotSizeMode)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_DotSizeMode|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v_ = (int32_t)dotSizeMode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t UC_JobInformation_CustomColorParam_InkMultiples_Get(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_InkMultiples|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_CustomColorParam_InkMultiples_Set(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo, int32_t inkMultiples)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_InkMultiples|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v_ = (int32_t)inkMultiples;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t UC_JobInformation_CustomColorParam_InkPercent_Get(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_InkPercent|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v = 100;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_CustomColorParam_InkPercent_Set(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo, int32_t inkMultiples)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_InkPercent|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v_ = (int32_t)inkMultiples;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t UC_JobInformation_CustomColorParam_Operation_Get(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_Operation|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_CustomColorParam_Operation_Set(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo, int32_t operation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_Operation|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    int32_t v_ = (int32_t)operation;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UC_JobInformation_CustomColorParam_RipColorInfo_Get(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo, void *ripColorInfo, int32_t*ripColorInfoCount)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_RipColorInfo|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, ripColorInfo, ripColorInfoCount)) return 0;
    return 1;
}

EXPORT uint8_t UC_JobInformation_CustomColorParam_RipColorInfo_Set(void *jobInformation, const char *colorGroupKey, int32_t originRipColorInfo, void *ripColorInfo, int32_t ripColorInfoCount)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_CustomColorParam_RipColorInfo|%p|%s|%lld", jobInformation, (colorGroupKey ? colorGroupKey : ""), (long long)originRipColorInfo);
    sc_set(key, ripColorInfo, (int)ripColorInfoCount * 4);
    return 1;
}

EXPORT double UC_JobInformation_Efficiency_M2_Per_Minute_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_Efficiency_M2_Per_Minute|%p", jobInformation);
    double v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_Efficiency_M2_Per_Minute_Set(void *jobInformation, double efficiency_M2_Per_Minute)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_Efficiency_M2_Per_Minute|%p", jobInformation);
    double v_ = (double)efficiency_M2_Per_Minute;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t UC_JobInformation_InkMultiples_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_InkMultiples|%p", jobInformation);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_InkMultiples_Set(void *jobInformation, int32_t inkMultiples)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_InkMultiples|%p", jobInformation);
    int32_t v_ = (int32_t)inkMultiples;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UC_JobInformation_IsMirror_X_Get(void *jobInformation, const char *colorGroupKey)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_IsMirror_X|%p|%s", jobInformation, (colorGroupKey ? colorGroupKey : ""));
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_IsMirror_X_Set(void *jobInformation, const char *colorGroupKey, uint8_t isMirror_X)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_IsMirror_X|%p|%s", jobInformation, (colorGroupKey ? colorGroupKey : ""));
    uint8_t v_ = (uint8_t)isMirror_X;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UC_JobInformation_IsMirror_Y_Get(void *jobInformation, const char *colorGroupKey)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_IsMirror_Y|%p|%s", jobInformation, (colorGroupKey ? colorGroupKey : ""));
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_IsMirror_Y_Set(void *jobInformation, const char *colorGroupKey, uint8_t isMirror_Y)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_IsMirror_Y|%p|%s", jobInformation, (colorGroupKey ? colorGroupKey : ""));
    uint8_t v_ = (uint8_t)isMirror_Y;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UC_JobInformation_IsPrinted_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_IsPrinted|%p", jobInformation);
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_IsPrinted_Set(void *jobInformation, int32_t isPrinted)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_IsPrinted|%p", jobInformation);
    uint8_t v_ = (uint8_t)isPrinted;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t UC_JobInformation_PassNum_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_PassNum|%p", jobInformation);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_PassNum_Set(void *jobInformation, int32_t passNum, uint8_t serialize)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_PassNum|%p", jobInformation);
    int32_t v_ = (int32_t)passNum;
    sc_set(key, &v_, sizeof v_);
    if (serialize) UC_JobInformationList_Serialize();
    return 1;
}

EXPORT int32_t UC_JobInformation_PrintTimes_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_PrintTimes|%p", jobInformation);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_PrintTimes_Set(void *jobInformation, int32_t printTimes)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_PrintTimes|%p", jobInformation);
    int32_t v_ = (int32_t)printTimes;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t UC_JobInformation_PrintUsedTime_ms_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_PrintUsedTime_ms|%p", jobInformation);
    int32_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_PrintUsedTime_ms_Set(void *jobInformation, int32_t printUsedTime_ms)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_PrintUsedTime_ms|%p", jobInformation);
    int32_t v_ = (int32_t)printUsedTime_ms;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UC_JobInformation_RegionConfig_Get(void *jobInformation, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_RegionConfig|%p", jobInformation);
    if (param && !sc_get(key, param, 17)) memset(param, 0, 17);
    return 1;
}

EXPORT uint8_t UC_JobInformation_RegionConfig_Set(void *jobInformation, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_RegionConfig|%p", jobInformation);
    sc_set(key, param, 17);
    return 1;
}

EXPORT int32_t UC_JobInformation_ScanMode_X_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_ScanMode_X|%p", jobInformation);
    int32_t v = 5;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_ScanMode_X_Set(void *jobInformation, int32_t scanMode_X)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_ScanMode_X|%p", jobInformation);
    int32_t v_ = (int32_t)scanMode_X;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UC_JobInformation_SelectPrintWayKey_Get(void *jobInformation, void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SelectPrintWayKey|%p", jobInformation);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT uint8_t UC_JobInformation_SelectPrintWayKey_Set(void *jobInformation, const uint16_t *eleBuffer)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SelectPrintWayKey|%p", jobInformation);
    sc_set(key, eleBuffer, sc_wlen(eleBuffer) * 2);
    return 1;
}

EXPORT uint8_t UC_JobInformation_SelectPrintWayName_Get(void *jobInformation, void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SelectPrintWayName|%p", jobInformation);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT int32_t UC_JobInformation_SupportPrintWayCount_Get(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SupportPrintWayCount|%p", jobInformation);
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_SupportPrintWayEnable_Get(void *jobInformation, int32_t index)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SupportPrintWayEnable|%p|%lld", jobInformation, (long long)index);
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t UC_JobInformation_SupportPrintWayKeyList_Get(void *jobInformation, void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SupportPrintWayKeyList|%p", jobInformation);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT uint8_t UC_JobInformation_SupportPrintWayKey_Get(void *jobInformation, int32_t index, void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SupportPrintWayKey|%p|%lld", jobInformation, (long long)index);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT uint8_t UC_JobInformation_SupportPrintWayName_Get(void *jobInformation, int32_t index, void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "UC_JobInformation_SupportPrintWayName|%p|%lld", jobInformation, (long long)index);
    static const uint16_t def0[] = { 0 };
    if (!sc_fill_key(key, 2, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}
