/*
 * Stand-in for BoardInfo.dll, which reads the board's electronic key (licence hours) and keeps the
 * printed-area statistics (the board is a device). There is no key here: the key functions answer
 * that none is present (no hours available, not valid), and generating, adding or resetting a key
 * is refused. The printed-area figures are kept (in a file, as the board keeps them: stubcore.c).
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t BI_TestFunc(void) { return 1; }
EXPORT uint8_t BI_Initialize(void) { return 1; }
EXPORT uint8_t BI_UnInitialize(void) { return 1; }

/* ---- electronic key: none present ---- */

/* The key information reads as all zeros: no user, no board id, no hours available or used. */
EXPORT uint8_t BI_PasswordInfo_Get(void *passwordInfo)
{
    if (!passwordInfo) return 0;
    memset(passwordInfo, 0, SIZEOF_SPasswordInfoALL);
    return 1;
}

EXPORT uint8_t BI_PasswordInfo_IsValid(void) { return 0; }
EXPORT uint8_t BI_PasswordInfo_Reset(void) { return 0; }
EXPORT uint8_t BI_Password2_Reset_IsPermitted(void) { return 0; }
EXPORT uint8_t BI_Password_Init_F1(void *passwordBuffer, int32_t passwordBufferLen) { return 0; }
EXPORT uint8_t BI_Password1_Init_F2(void *fixedData) { return 0; }
EXPORT uint8_t BI_Password2_Init_F2(void *fixedData) { return 0; }
EXPORT uint8_t BI_Password2_Reset(void) { return 0; }

EXPORT uint8_t BI_Password_InputDataALL_Fixed_Get(void *buffer, int32_t *bufferLen)
{
    if (bufferLen) *bufferLen = 0;
    return 0;
}

EXPORT uint8_t BI_Password_InputDataALL_Fixed_Parse(void *buffer, int32_t bufferLen, void *fixedData) { return 0; }
EXPORT int32_t BI_InputDataALL_ByteCount_Get(void) { return 0; }

EXPORT uint8_t BI_Password1_Generate(void *inputFixedBuffer, int32_t inputFixedBufferLen, uint32_t increaseHour, void *passwordBuffer, int32_t *passwordBufferLen)
{
    return 0;
}

EXPORT uint8_t BI_Password2_Generate(void *inputFixedBuffer, int32_t inputFixedBufferLen, uint32_t increaseHour, void *passwordBuffer, int32_t *passwordBufferLen)
{
    return 0;
}

EXPORT uint8_t BI_Password1_Generate_F2(void *pwdInfo, void *passwordBuffer, int32_t *passwordBufferLen) { return 0; }
EXPORT uint8_t BI_Password2_Generate_F2(void *pwdInfo, void *passwordBuffer, int32_t *passwordBufferLen) { return 0; }
EXPORT uint8_t BI_Password_Add(void *passwordBuffer, int32_t passwordBufferLen) { return 0; }
EXPORT uint8_t BI_SpecialOperate_IsMatch(void) { return 0; }
EXPORT uint8_t BI_CurrentPasswordTime_IsAvailable(void) { return 0; }
EXPORT uint32_t BI_UnlimitedPassword_AuthorizationHour_Get(void) { return 0; }

/* ---- dates in the key's format: year, month and day packed into one number ---- */

EXPORT uint8_t BI_DateTime2FormatDate(int32_t year, int32_t month, int32_t day, uint32_t *formatDate)
{
    if (!formatDate || month < 1 || month > 12 || day < 1 || day > 31 || year < 0) return 0;
    *formatDate = (uint32_t)year * 10000u + (uint32_t)month * 100u + (uint32_t)day;
    return 1;
}

EXPORT uint8_t BI_FormatDate2DateTime(uint32_t formatDate, int32_t *year, int32_t *month, int32_t *day)
{
    if (!year || !month || !day) return 0;
    *year = (int32_t)(formatDate / 10000u);
    *month = (int32_t)(formatDate / 100u % 100u);
    *day = (int32_t)(formatDate % 100u);
    return 1;
}

/* ---- printed area, completed and cancelled ---- */

static uint8_t area_get(const char *key, double *area)
{
    double v = 0;
    sc_get(key, &v, sizeof v);
    if (area) *area = v;
    return 1;
}

static uint8_t area_add(const char *key, double add)
{
    double v = 0;
    sc_get(key, &v, sizeof v);
    v += add;
    sc_set(key, &v, sizeof v);
    return 1;
}

EXPORT uint8_t BI_PrintArea_Complete_Get(double *area) { return area_get("BI_PrintArea_Complete", area); }
EXPORT uint8_t BI_PrintArea_Complete_Clear(void) { sc_del("BI_PrintArea_Complete"); return 1; }
EXPORT uint8_t BI_PrintArea_Complete_Add(double area_Add) { return area_add("BI_PrintArea_Complete", area_Add); }
EXPORT uint8_t BI_PrintArea_Cancel_Get(double *area) { return area_get("BI_PrintArea_Cancel", area); }
EXPORT uint8_t BI_PrintArea_Cancel_Clear(void) { sc_del("BI_PrintArea_Cancel"); return 1; }
EXPORT uint8_t BI_PrintArea_Cancel_Add(double area_Add) { return area_add("BI_PrintArea_Cancel", area_Add); }
