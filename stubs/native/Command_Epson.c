/*
 * Stand-in for Command_Epson.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t CmdE_InkTrayProtectPosition_Get(uint32_t*position, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "CmdE_InkTrayProtectPosition");
    if (position && !sc_get(key, position, sizeof *position)) *position = (uint32_t)0;
    return 1;
}

EXPORT uint8_t CmdE_InkTrayProtectPosition_Set(uint32_t position)
{
    char key[512];
    snprintf(key, sizeof key, "CmdE_InkTrayProtectPosition");
    uint32_t v_ = (uint32_t)position;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t CmdE_PulseWidth_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "CmdE_PulseWidth");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t CmdE_PulseWidth_Set(int32_t pulseWidth)
{
    char key[512];
    snprintf(key, sizeof key, "CmdE_PulseWidth");
    int32_t v_ = (int32_t)pulseWidth;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t CmdE_XOriginPosition_Get(int32_t*position, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "CmdE_XOriginPosition");
    if (position && !sc_get(key, position, sizeof *position)) *position = (int32_t)0;
    return 1;
}

EXPORT uint8_t CmdE_XOriginPosition_Set(uint32_t position)
{
    char key[512];
    snprintf(key, sizeof key, "CmdE_XOriginPosition");
    int32_t v_ = (int32_t)position;
    sc_set(key, &v_, sizeof v_);
    return 1;
}
