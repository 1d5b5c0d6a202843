/*
 * Stand-in for DataProcessInterface.DLL, which turns RIP files into print data and drives a print
 * on the boards (a device). A print runs on the stand-in's own thread: status Printing,
 * Print_Start, progress, Print_End, then Ready; Pause, Resume and Abort act on it. A RIP file is
 * valid when it is a job (stub.h: its fields, then its image data).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>
#include <unistd.h>

static int job_w(const uint16_t *path, sc_rip_info *job)
{
    char a[1024];
    return sc_rip_job_info(sc_w2a(path, a, sizeof a), job);
}

EXPORT uint8_t DPI_Print_Begin(int32_t printType, void *detailParam)
{
    return (uint8_t)sc_print_begin(printType);
}

EXPORT uint8_t DPI_Print_Abort(void)
{
    return (uint8_t)sc_print_abort();
}

EXPORT uint8_t DPI_Print_IsAbort_Get(void)
{
    return (uint8_t)sc_print_is_abort();
}

EXPORT uint8_t DPI_Print_Pause(void)
{
    return (uint8_t)sc_print_pause();
}

EXPORT uint8_t DPI_Print_Resume(void)
{
    return (uint8_t)sc_print_resume();
}

EXPORT uint8_t DPI_Print_End(void)
{
    return (uint8_t)sc_print_end();
}

EXPORT uint8_t DPI_IsValidRipFile(const uint16_t *ripFileFullPath, uint32_t millisecondTimeout, void *exitContext)
{
    return (uint8_t)job_w(ripFileFullPath, NULL);
}

/* The colours of a job: as many as its colorCount, the EColorCode values from Y on (Y, M, C, K, R, ...). */
EXPORT uint8_t DPI_RipColorInfoList_Get(const uint16_t *ripFileFullPath, void *infoBuffer, int32_t *infoBufferLen)
{
    sc_rip_info job;
    if (!job_w(ripFileFullPath, &job) || !infoBufferLen) return 0;
    for (int32_t i = 0; infoBuffer && i < *infoBufferLen && i < job.colorCount; i++) ((int32_t *)infoBuffer)[i] = i + 1;
    *infoBufferLen = job.colorCount;
    return 1;
}

EXPORT uint8_t DPI_CreateRipFile(const uint16_t *fileFullPath)
{
    return 1;
}

EXPORT uint8_t DPI_PrintWayKeySeparatorString_Get(void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "DPI_PrintWayKeySeparatorString");
    static const uint8_t def0[] = { 0 };
    if (!sc_fill_key(key, 1, def0, 0, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT uint8_t DPI_TestFunc(int32_t param)
{
    return 1;
}
