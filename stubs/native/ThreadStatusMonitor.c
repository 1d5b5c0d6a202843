/*
 * Stand-in for ThreadStatusMonitor.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t TSM_ThreadStatus_IsBusy_Get(int32_t threadId)
{
    char key[512];
    snprintf(key, sizeof key, "TSM_ThreadStatus_IsBusy|%lld", (long long)threadId);
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}
