/*
 * Stand-in for Command_Common.dll, the commands common to the printer's boards: board type,
 * firmware version, EEPROM, motor positions, sensors (the boards are a device). Positions are
 * those the motion stand-ins keep; the EEPROM and the config data keep what was written (kept in
 * a file, as the board keeps them when a program ends: stubcore.c).
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { X = 1, Y = 2, Z = 3 };
/* X positions in pixels at 720 dpi (one pulse a pixel) */
#define X_DPI 720.0f

EXPORT uint8_t CmdC_MotorPosition_Get(int32_t *position, int32_t motorId)
{
    if (!position) return 0;
    *position = sc_position_get(motorId);
    return 1;
}

EXPORT uint8_t CmdC_MotorPosition_X_Get(int32_t *position, uint8_t readFromBoard, uint32_t milliseconds, void *exitContext)
{
    return CmdC_MotorPosition_Get(position, X);
}

EXPORT uint8_t CmdC_MotorPosition_Y_Get(int32_t *position, uint8_t readFromBoard, uint32_t milliseconds, void *exitContext)
{
    return CmdC_MotorPosition_Get(position, Y);
}

EXPORT float CmdC_MotorPosition_X_mm_Get(void)
{
    return sc_position_get(X) * 25.4f / X_DPI;
}

EXPORT int32_t CmdC_MotorPosition_X_pixel_Get(void)
{
    return sc_position_get(X);
}

EXPORT int32_t CmdC_MotorPosition_Z_Pulse_Get(void)
{
    return sc_position_get(Z);
}

EXPORT uint8_t CmdC_LimitPosition_X_Get(int32_t *position, uint8_t readFromBoard, uint32_t milliseconds, void *exitContext)
{
    int32_t limit = 72000;
    if (!position) return 0;
    sc_get("CmdC_LimitPosition_X", &limit, sizeof limit);
    *position = limit;
    return 1;
}

EXPORT uint8_t CmdC_LimitPosition_X_2_EEprom(int32_t position, uint32_t milliseconds, void *exitContext)
{
    sc_set("CmdC_LimitPosition_X", &position, sizeof position);
    return 1;
}

EXPORT uint8_t CmdC_EEprom_Read(uint16_t address, uint32_t milliseconds, void *exitContext, uint8_t *value)
{
    char key[32];
    if (!value) return 0;
    snprintf(key, sizeof key, "CmdC_EEprom|%u", (unsigned)address);
    if (!sc_get(key, value, 1)) *value = 0xFF;   /* an erased cell */
    return 1;
}

EXPORT uint8_t CmdC_EEprom_Write(uint16_t address, uint8_t value, uint32_t milliseconds, void *exitContext)
{
    char key[32];
    snprintf(key, sizeof key, "CmdC_EEprom|%u", (unsigned)address);
    sc_set(key, &value, 1);
    return 1;
}

EXPORT uint8_t CmdC_BoardMac_Write(int32_t mac, uint32_t milliseconds, void *exitContext)
{
    sc_set("CmdC_BoardMac", &mac, sizeof mac);
    return 1;
}

EXPORT uint8_t CmdC_BoardMac_Read(int32_t *mac, uint32_t milliseconds, void *exitContext)
{
    int32_t v = 1;   /* EMacAddress.Mac_1 */
    if (!mac) return 0;
    sc_get("CmdC_BoardMac", &v, sizeof v);
    *mac = v;
    return 1;
}

/* The board's config data: what was written is what is read back to a file; none before. */
EXPORT uint8_t CmdC_ConfigData_Write(void *data, int32_t dataLen, uint32_t milliseconds, void *exitContext)
{
    if (dataLen < 0 || (dataLen > 0 && !data)) return 0;
    sc_set("CmdC_ConfigData", data, dataLen);
    return 1;
}

EXPORT uint8_t CmdC_ConfigData_Read_2_File(const uint16_t *fileFullPath, uint32_t milliseconds, void *exitContext)
{
    char path[1024];
    int n = sc_len("CmdC_ConfigData");
    if (n < 0) return 0;
    unsigned char *data = malloc(n ? n : 1);
    sc_get("CmdC_ConfigData", data, n);
    FILE *f = fopen(sc_path(fileFullPath, path, sizeof path), "wb");
    int ok = f && fwrite(data, 1, n, f) == (size_t)n;
    if (f && fclose(f) != 0) ok = 0;
    free(data);
    return (uint8_t)ok;
}

/* A head's parameters, by type and head: SCommonHeadParam (Pack = 1) headType, headId, buffer, bufferLen. */
EXPORT uint8_t CmdC_CommonHeadParam_Set(void *param, uint32_t milliseconds, void *exitContext)
{
    char key[64];
    int32_t type, headId, len;
    void *buffer;
    if (!param) return 0;
    memcpy(&type, param, 4);
    memcpy(&headId, (char *)param + 4, 4);
    memcpy(&buffer, (char *)param + 8, sizeof buffer);
    memcpy(&len, (char *)param + 8 + sizeof buffer, 4);
    if (len < 0 || (len > 0 && !buffer)) return 0;
    snprintf(key, sizeof key, "CmdC_CommonHeadParam|%d|%d", (int)type, (int)headId);
    sc_set(key, buffer, len);
    return 1;
}

EXPORT uint8_t CmdC_CommonHeadParam_Get(int32_t exportedType, int32_t headId, void *buffer, int32_t *bufferLen)
{
    char key[64];
    /* a head's block is 16 bytes of zeros until one is set */
    static const uint8_t def[16] = { 0 };
    snprintf(key, sizeof key, "CmdC_CommonHeadParam|%d|%d", (int)exportedType, (int)headId);
    return (uint8_t)sc_fill_key(key, 1, def, sizeof def, buffer, bufferLen);
}

EXPORT uint8_t CmdC_AccDistance_pixel_4Calibration_Set(int32_t distance_pixel)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_AccDistance_pixel_4Calibration");
    int32_t v_ = (int32_t)distance_pixel;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT float CmdC_AccelerateDistance_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_AccelerateDistance");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t CmdC_AccelerateDistance_Set(int32_t distance, int32_t accelerate, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_AccelerateDistance");
    float v_ = (float)distance;
    sc_set(key, &v_, sizeof v_);
    { char k2[600]; snprintf(k2, sizeof k2, "%s#1", key); sc_set(k2, &accelerate, sizeof accelerate); }
    return 1;
}

EXPORT float CmdC_AccelerateDistance_mm_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_AccelerateDistance_mm");
    float v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t CmdC_BoardIni_ConnectFlag_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_BoardIni_ConnectFlag");
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t CmdC_BottomSensorExistSignal(int32_t sensorIndex)
{
    return 1;
}

EXPORT uint8_t CmdC_CommonHeadParam_ExportedType_Get(void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_CommonHeadParam_ExportedType");
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, count)) return 0;
    return 1;
}

EXPORT uint8_t CmdC_CommonHeadParam_HeadId_Get(int32_t exportedType, void *buffer, int32_t*count)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_CommonHeadParam_HeadId|%lld", (long long)exportedType);
    static const int32_t def0[] = { 1 };
    if (!sc_fill_key(key, 4, def0, 1, buffer, count)) return 0;
    return 1;
}

EXPORT uint8_t CmdC_ControlBottomDevice_Multiple(uint32_t combineValue, uint32_t milliseconds, void *exitContext)
{
    return 1;
}

EXPORT uint8_t CmdC_ControlBottomDevice_Release_All(uint32_t milliseconds, void *exitContext)
{
    return 1;
}

EXPORT uint8_t CmdC_ControlBottomDevice_Single(int32_t index, uint32_t milliseconds, void *exitContext)
{
    return 1;
}

EXPORT uint8_t CmdC_ExistAutoReportPacket(uint32_t milliseconds, void *exitContext)
{
    return 1;
}

EXPORT uint8_t CmdC_ExistMedia(void)
{
    return 1;
}

EXPORT uint8_t CmdC_FirmwareVersion_Get(void *firmwareVersion)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_FirmwareVersion");
    if (firmwareVersion && !sc_get(key, firmwareVersion, 6)) memset(firmwareVersion, 0, 6);
    return 1;
}

EXPORT uint16_t CmdC_HeadBoardType_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_HeadBoardType");
    uint16_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t CmdC_Initialize(void)
{
    return 1;
}

EXPORT uint8_t CmdC_InkSensorExistSignal(int32_t sensorIndex)
{
    return 1;
}

EXPORT uint8_t CmdC_IsMediaArea_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_IsMediaArea");
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t CmdC_LanguageType_Set(int32_t languageType, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_LanguageType");
    int32_t v_ = (int32_t)languageType;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t CmdC_MotorSpeed_Z_GotoOrigin_Get(int32_t*freq, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_MotorSpeed_Z_GotoOrigin");
    if (freq && !sc_get(key, freq, sizeof *freq)) *freq = (int32_t)0;
    return 1;
}

EXPORT uint8_t CmdC_MotorSpeed_Z_GotoOrigin_Set(int32_t freq, uint32_t milliseconds, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_MotorSpeed_Z_GotoOrigin");
    int32_t v_ = (int32_t)freq;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t CmdC_SpitParam_Get(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_SpitParam");
    if (param && !sc_get(key, param, 12)) memset(param, 0, 12);
    return 1;
}

EXPORT uint8_t CmdC_SpitParam_Set(void *param)
{
    char key[512];
    snprintf(key, sizeof key, "CmdC_SpitParam");
    sc_set(key, param, 12);
    return 1;
}
