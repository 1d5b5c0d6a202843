/*
 * Stand-in for FirstConfig.dll, the printer driver's first-read settings: language, fonts, units,
 * the localised strings and the authorization settings (kept on the printer's PC and boards, a
 * device). Settings answer what was stored last (kept in a file: stubcore.c). A string resource
 * is a short text made from its id's number (the stand-in has no wording of its own).
 * Authorization is all zeros.
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

static int resource_text(int32_t resourceId, char *out, int size)
{
    return snprintf(out, size, "#%d", (int)resourceId);
}

/* Counts are in chars, without a terminating NUL (the caller keeps every char it gets). */
EXPORT uint8_t FC_LocalString_StringResource_Get_W(int32_t resourceId, void *buffer, int32_t *bufferLen)
{
    char a[32];
    uint16_t w[32];
    int n = resource_text(resourceId, a, sizeof a);
    sc_a2w(a, w, 32);
    return (uint8_t)sc_fill(w, n, 2, buffer, bufferLen);
}

EXPORT uint8_t FC_LocalString_StringResource_Get(int32_t resourceId, void *buffer, int32_t *bufferLen)
{
    char a[32];
    int n = resource_text(resourceId, a, sizeof a);
    return (uint8_t)sc_fill(a, n, 1, buffer, bufferLen);
}

EXPORT uint8_t FC_CommonBasic_AuthorizationConfig_Get(void *config)
{
    if (config) memset(config, 0, SIZEOF_SAuthorizationConfig);
    return 1;
}

EXPORT int32_t FC_NetworkCommon_SoftwareMac_Address_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "FC_NetworkCommon_SoftwareMac_Address");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t FC_NetworkCommon_SoftwareMac_Address_Set(int32_t address)
{
    char key[512];
    snprintf(key, sizeof key, "FC_NetworkCommon_SoftwareMac_Address");
    int32_t v_ = (int32_t)address;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t FC_NetworkCommon_SoftwareMac_Mode_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "FC_NetworkCommon_SoftwareMac_Mode");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t FC_NetworkCommon_SoftwareMac_Mode_Set(int32_t mode)
{
    char key[512];
    snprintf(key, sizeof key, "FC_NetworkCommon_SoftwareMac_Mode");
    int32_t v_ = (int32_t)mode;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t FC_NoneImportProperty_LanguageType_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "FC_NoneImportProperty_LanguageType");
    int32_t v = 1;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t FC_NoneImportProperty_LanguageType_Set(int32_t type)
{
    char key[512];
    snprintf(key, sizeof key, "FC_NoneImportProperty_LanguageType");
    int32_t v_ = (int32_t)type;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t FC_OptionBasic_FontName_Get(void *eleBuffer, int32_t*eleBufferLen)
{
    char key[512];
    snprintf(key, sizeof key, "FC_OptionBasic_FontName");
    static const uint16_t def0[] = { 77, 105, 99, 114, 111, 115, 111, 102, 116, 32, 83, 97, 110, 115, 32, 83, 101, 114, 105, 102 };
    if (!sc_fill_key(key, 2, def0, 20, eleBuffer, eleBufferLen)) return 0;
    return 1;
}

EXPORT uint8_t FC_OptionBasic_FontName_Set(const uint16_t *fontName)
{
    char key[512];
    snprintf(key, sizeof key, "FC_OptionBasic_FontName");
    sc_set(key, fontName, sc_wlen(fontName) * 2);
    return 1;
}

EXPORT float FC_OptionBasic_FontSize_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "FC_OptionBasic_FontSize");
    float v = 9;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t FC_OptionBasic_FontSize_Set(float fontSize)
{
    char key[512];
    snprintf(key, sizeof key, "FC_OptionBasic_FontSize");
    float v_ = (float)fontSize;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT int32_t FC_OptionBasic_LengthUnit_Get(void)
{
    char key[512];
    snprintf(key, sizeof key, "FC_OptionBasic_LengthUnit");
    int32_t v = 2;
    sc_get(key, &v, sizeof v);
    return v;
}

EXPORT uint8_t FC_OptionBasic_LengthUnit_Set(int32_t unit)
{
    char key[512];
    snprintf(key, sizeof key, "FC_OptionBasic_LengthUnit");
    int32_t v_ = (int32_t)unit;
    sc_set(key, &v_, sizeof v_);
    return 1;
}
