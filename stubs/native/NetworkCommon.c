/*
 * Stand-in for NetworkCommon.dll, one of the printer's native DLLs (the boards are a device).
 * Getters answer what the setters stored last (kept in files, see stubcore.c).
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

/* The board's address, 6 bytes: a locally administered one whose last byte is the board's MAC
 * number (EMacAddress, as CmdC_BoardMac_Write set it; Mac_1 until then). */
EXPORT uint8_t NC_BoardMac_Address_Get(void *buffer, int32_t*bufferLen)
{
    int32_t mac = 1;
    sc_get("CmdC_BoardMac", &mac, sizeof mac);
    uint8_t address[6] = { 0x02, 0, 0, 0, 0, (uint8_t)mac };
    return (uint8_t)sc_fill(address, 6, 1, buffer, bufferLen);
}

EXPORT uint8_t NC_Initialize(void)
{
    return 1;
}

EXPORT uint8_t NC_SendPacket_BandDataInfo_Check(uint32_t*target_BandIndex, uint32_t*target_FrameCount, uint32_t*current_BandIndex, uint32_t*current_FrameIndex)
{
    return 1;
}

EXPORT uint8_t NC_SendPacket_BandDataInfo_Clear(uint32_t*unit_Group, uint32_t*unit_Start, uint32_t*unit_End, uint32_t*channel)
{
    return 1;
}

EXPORT uint8_t NC_SendPacket_BandDataInfo_Target(uint32_t bandIndex, uint32_t frameCount, uint32_t*target_BandIndex, uint32_t*target_FrameCount, uint32_t*current_BandIndex, uint32_t*current_FrameIndex)
{
    return 1;
}

EXPORT uint8_t NC_SendPacket_PrintData(uint32_t bandIndex, uint32_t frameIndex, void *data, int32_t dataLen, uint8_t correctCheckSum)
{
    return 1;
}

EXPORT uint8_t NC_VoltageCorrect(uint32_t headId, uint32_t a, uint16_t b, uint32_t c, uint16_t d)
{
    return 1;
}
