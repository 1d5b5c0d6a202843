/*
 * Stand-in for SendPrintDataTesterDLL.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT int32_t SPDT_CheckNozzle(void)
{
    return 0;
}

EXPORT int32_t SPDT_PrintDataSendAbort(void)
{
    return 0;
}

EXPORT int32_t SPDT_PrintDataSendStart(int32_t m_loopTimes, int32_t m_printDataPacketCountOfEachLoop, int32_t printDataGenerateMode)
{
    return 0;
}

EXPORT int32_t SPDT_SendPrintData(int32_t frameCount, int32_t byteCountOfEachFrame, int32_t printDataGenerateMode)
{
    return 0;
}

EXPORT int32_t SPDT_SendPrintDataTesterDLL_Test(void)
{
    return 0;
}
