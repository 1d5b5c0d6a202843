/*
 * Stand-in for DPDataDefinition.dll, the print data's parameters of the printer driver (the
 * boards are a device). The print percent is that of the stand-in's current print.
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT float DPD_PrintParam_PrintPercent_Get(void)
{
    return sc_print_percent();
}

EXPORT float DPD_BiDirCali_Left2Right_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "DPD_BiDirCali_Left2Right");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t DPD_BiDirCali_Left2Right_Set(float value)
{
    char key[512];
    snprintf(key, sizeof key, "DPD_BiDirCali_Left2Right");
    float v_ = (float)value;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t DPD_PrintParam_JobInformation_Set(void *jobInformation)
{
    char key[512];
    snprintf(key, sizeof key, "DPD_PrintParam_JobInformation");
    sc_set(key, &jobInformation, sizeof jobInformation);
    return 1;
}

EXPORT uint8_t DPD_PrintParam_PrintDataCache_Clear(void)
{
    return 1;
}

EXPORT int32_t DPD_StepCorrectDetailNozzle_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "DPD_StepCorrectDetailNozzle");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t DPD_StepCorrectDetailNozzle_Set(int32_t nozzle)
{
    char key[512];
    snprintf(key, sizeof key, "DPD_StepCorrectDetailNozzle");
    int32_t v_ = (int32_t)nozzle;
    sc_set(key, &v_, sizeof v_);
    return 1;
}
