/*
 * Stand-in for DLLParent.dll, which initialises the printer driver's DLLs in turn and opens the
 * boards (a device). Initialising starts the printer status: Initializing, then Ready.
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t DLLP_Initialize_BeforeHeadBoardType(void)
{
    return 1;
}

EXPORT uint8_t DLLP_Initialize_AfterHeadBoardType(void)
{
    sc_initialize();
    return 1;
}

EXPORT uint8_t DLLP_Initialize(void)
{
    sc_initialize();
    return 1;
}

EXPORT uint8_t DLLP_TestFunc(int32_t param)
{
    return 1;
}
