/*
 * Stand-in for JobDataController.dll, which keeps the data of the job printing (the boards are a
 * device): the time the last print took is that of the stand-in's print thread.
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT int32_t JDC_PrintUsedTime_ms(void)
{
    return sc_print_used_ms();
}

EXPORT uint8_t JDC_Initialize(void)
{
    return 1;
}
