/*
 * Stand-in for UVRelative.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t UVR_HeadMaxOffset_Get(uint32_t milliseconds, void *exitContext, float*offset_mm)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_HeadMaxOffset");
    if (offset_mm && !sc_get(key, offset_mm, sizeof *offset_mm)) *offset_mm = (float)0;
    return 1;
}

EXPORT uint8_t UVR_HeadMaxOffset_Set(float offset_mm, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_HeadMaxOffset");
    float v_ = (float)offset_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UVR_UvLampMode_Get(int32_t*mode, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvLampMode");
    if (mode && !sc_get(key, mode, sizeof *mode)) *mode = (int32_t)1;
    return 1;
}

EXPORT uint8_t UVR_UvLampMode_Set(int32_t mode, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvLampMode");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UVR_UvLamp_DelayDistance_Get(uint32_t milliseconds, void *exitContext, float*distance_mm)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvLamp_DelayDistance");
    if (distance_mm && !sc_get(key, distance_mm, sizeof *distance_mm)) *distance_mm = (float)0;
    return 1;
}

EXPORT uint8_t UVR_UvLamp_DelayDistance_Set(float distance_mm, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvLamp_DelayDistance");
    float v_ = (float)distance_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UVR_UvLamp_PreheatingDistance_Get(uint32_t milliseconds, void *exitContext, float*distance_mm)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvLamp_PreheatingDistance");
    if (distance_mm && !sc_get(key, distance_mm, sizeof *distance_mm)) *distance_mm = (float)1;
    return 1;
}

EXPORT uint8_t UVR_UvLamp_PreheatingDistance_Set(float distance_mm, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvLamp_PreheatingDistance");
    float v_ = (float)distance_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UVR_UvOffset_LeftLamp_Get(uint32_t milliseconds, void *exitContext, float*offset_mm)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvOffset_LeftLamp");
    if (offset_mm && !sc_get(key, offset_mm, sizeof *offset_mm)) *offset_mm = (float)0;
    return 1;
}

EXPORT uint8_t UVR_UvOffset_LeftLamp_Set(float offset_mm, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvOffset_LeftLamp");
    float v_ = (float)offset_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t UVR_UvOffset_RightLamp_Get(uint32_t milliseconds, void *exitContext, float*offset_mm)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvOffset_RightLamp");
    if (offset_mm && !sc_get(key, offset_mm, sizeof *offset_mm)) *offset_mm = (float)0;
    return 1;
}

EXPORT uint8_t UVR_UvOffset_RightLamp_Set(float offset_mm, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "UVR_UvOffset_RightLamp");
    float v_ = (float)offset_mm;
    sc_set(key, &v_, sizeof v_);
    return 1;
}
