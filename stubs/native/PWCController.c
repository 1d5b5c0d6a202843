/*
 * Stand-in for PWCController.dll, which runs the printer's cleaning station (spit, wipe, purge)
 * and the head protection (a device). A cleaning passes through the Clean status and back to
 * Ready; protecting the heads passes through HeadProtect too (the head protect panel offers
 * unprotect only when Ready).
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

#define CLEAN_MS 500

static uint8_t clean(uint8_t updatePrinterStatus)
{
    if (updatePrinterStatus) sc_pass_through(PS_Clean, CLEAN_MS);
    return 1;
}

EXPORT uint8_t PWCC_CanPrint_Get(void)
{
    int32_t s = sc_status_get();
    return s != PS_Clean && s != PS_HeadProtect;
}

EXPORT uint8_t PWCC_CleanProcessor_Abort(void)
{
    if (sc_status_get() == PS_Clean) sc_status_set(PS_Ready);
    return 1;
}

EXPORT uint8_t PWCC_HeadProtect_HeadProtect(void)
{
    sc_pass_through(PS_HeadProtect, CLEAN_MS);
    return 1;
}

EXPORT uint8_t PWCC_HeadProtect_HeadUnprotect(void)
{
    if (sc_status_get() == PS_HeadProtect) sc_status_set(PS_Ready);
    return 1;
}

EXPORT uint8_t PWCC_MultipleOperation_2(uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus, int32_t cleanType, int32_t cleanParamIndex)
{
    return clean(updatePrinterStatus);
}

EXPORT uint8_t PWCC_MultipleOperation_3(uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus, const uint16_t *fileFullPath, int32_t printerStatus)
{
    if (updatePrinterStatus) sc_pass_through(printerStatus, CLEAN_MS);
    return 1;
}

EXPORT uint8_t PWCC_SingleOperation_ByIndex(uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex)
{
    return clean(updatePrinterStatus);
}

EXPORT uint8_t PWCC_SingleOperation_ByIndex_2(uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus, const uint16_t *fileFullPath, int32_t cleanType, int32_t cleanParamIndex, int32_t operationIndex)
{
    return clean(updatePrinterStatus);
}

EXPORT uint8_t PWCC_HeadProtect_Enable_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "PWCC_HeadProtect_Enable");
    uint8_t v = 0;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t PWCC_HeadProtect_Enable_Set(uint8_t enable)
{
    char key[512];
    snprintf(key, sizeof key, "PWCC_HeadProtect_Enable");
    uint8_t v_ = (uint8_t)enable;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t PWCC_HeadProtect_Restart(void)
{
    return 1;
}

EXPORT uint8_t PWCC_HeadProtect_Start(void)
{
    return 1;
}

EXPORT uint8_t PWCC_HeadProtect_Stop(void)
{
    return 1;
}
