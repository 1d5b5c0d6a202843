/*
 * Stand-in for DataProcessPattern.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT float DPP_Mechanical_HACH_JobWidth_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "DPP_Mechanical_HACH_JobWidth_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT float DPP_Mechanical_HACV_JobWidth_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "DPP_Mechanical_HACV_JobWidth_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT float DPP_Mechanical_HeadVertical_JobWidth_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "DPP_Mechanical_HeadVertical_JobWidth_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT float DPP_Mechanical_SurfaceParallel_JobWidth_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "DPP_Mechanical_SurfaceParallel_JobWidth_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}
