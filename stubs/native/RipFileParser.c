/*
 * Stand-in for RipFileParser.dll, which reads a RIP file's header (the job's image figures): the
 * fields a job file starts with (stub.h).
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t RFP_JobInfo_Get_ByPath(const uint16_t *fileFullPath, void *jobInfo)
{
    char path[1024];
    return (uint8_t)sc_rip_job_info(sc_w2a(fileFullPath, path, sizeof path), jobInfo);
}
