/*
 * Stand-in for DataProcessCommon.dll, the print data arithmetic shared by the printer driver's
 * DLLs (the step a pass advances).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

/* The nozzles a step advances: the colour's nozzles shared by the passes, less the feathered share. */
EXPORT int32_t DPC_StepHeadNozzle_Get(int32_t colorNozzleCount, int32_t passNum, float feather_NozzlePercent)
{
    if (passNum <= 0 || colorNozzleCount <= 0) return 0;
    return (int32_t)(colorNozzleCount * (1.0f - feather_NozzlePercent / 100.0f) / passNum);
}
