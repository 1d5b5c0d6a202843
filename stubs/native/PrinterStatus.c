/*
 * Stand-in for PrinterStatus.dll, which keeps the printer's status as the boards report it (the
 * boards are a device). Initializing at initialisation, then Ready 2.5 s later; Printing while a
 * job prints; each change is posted as a PrinterStatus message (see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t PS_Initialize(void)
{
    sc_initialize();
    return 1;
}

EXPORT int32_t PS_PrinterStatus_Get(void)
{
    return sc_status_get();
}

EXPORT uint8_t PS_PrinterStatus_IsPrinting(void)
{
    int32_t s = sc_status_get();
    return s == PS_Printing || s == PS_Printing_Pause || s == PS_Printing_Cancel;
}

/* The program sets an error it found itself (the PC went to sleep): the status and its detail. */
EXPORT uint8_t PS_PrinterStatus_2_Error(void *detailInfo)
{
    if (!detailInfo) return 0;
    sc_status_set_detail(detailInfo);
    return 1;
}

EXPORT uint8_t PS_SetEvent_TryOpen(void)
{
    return 1;
}
