/*
 * Stand-in for RipParserCommon.dll, which reads RIP files (headers, and the image band by band on
 * its own thread). A job file answers the fields it starts with (stub.h), and a parse of a job file
 * is done at once.
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t RPC_JobInfo_Get_ByPath(const uint16_t *fileFullPath, void *jobInfo, uint32_t millisecondTimeout, void *exitContext)
{
    char path[1024];
    return (uint8_t)sc_rip_job_info(sc_w2a(fileFullPath, path, sizeof path), jobInfo);
}

EXPORT uint8_t RPC_ParserRipFile_Start(const uint16_t *fileFullPath, int32_t ripColorIndex, int32_t oneBandHeight)
{
    char path[1024];
    return (uint8_t)sc_rip_job_info(sc_w2a(fileFullPath, path, sizeof path), NULL);
}

EXPORT uint8_t RPC_ParserRipFile_IsRunning(void)
{
    return 0;
}

EXPORT uint8_t RPC_ParserRipFile_Stop(void)
{
    return 1;
}

EXPORT uint8_t RPC_ParserRipFile_WaitExit(uint32_t millisecond)
{
    return 1;
}
