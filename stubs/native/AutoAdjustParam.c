/*
 * Stand-in for AutoAdjustParam.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t AAP_ReloadParam(void)
{
    return 1;
}
