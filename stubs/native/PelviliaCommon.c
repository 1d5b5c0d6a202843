/*
 * Stand-in for PelviliaCommon.DLL, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t PelviliaCommom_FileSplitContent(const uint16_t *fileFullPath, void *subFileSize_Buffer, int32_t subFileCount, const uint16_t *subFilePrefixName_FullPath)
{
    return 1;
}
