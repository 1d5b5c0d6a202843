/*
 * Stand-in for Command_Normal.dll, the head board's temperature, voltage and pulse width commands
 * (the board is a device). Each head has one value a unit (four units); what was set is the
 * target, and the heads reach it at once: the actual values read back the targets.
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

#define UNITS 4

static const char *head_key(const char *what, long long headId, char *out, int size)
{
    snprintf(out, size, "CmdN_%s|%lld", what, headId);
    return out;
}

static uint8_t set(const char *what, long long headId, const void *values, int32_t count)
{
    char k[64];
    if (count < 0 || (count > 0 && !values)) return 0;
    sc_set(head_key(what, headId, k, sizeof k), values, count * 4);
    return 1;
}

static uint8_t get(const char *what, long long headId, float def, void *values, int32_t *count)
{
    char k[64];
    const float defs[UNITS] = { def, def, def, def };
    return (uint8_t)sc_fill_key(head_key(what, headId, k, sizeof k), 4, defs, UNITS, values, count);
}

EXPORT uint8_t CmdN_TemperatureSet(int32_t headId, void *temperature, int32_t temperatureCount) { return set("Temperature", headId, temperature, temperatureCount); }
EXPORT uint8_t CmdN_TemperatureTarget_Get(int32_t headId, void *paramArray, int32_t *paramArraySize) { return get("Temperature", headId, 40.0f, paramArray, paramArraySize); }
EXPORT uint8_t CmdN_TemperatureActual_Get(uint32_t headId, void *paramArray, int32_t *paramArraySize) { return get("Temperature", headId, 40.0f, paramArray, paramArraySize); }

EXPORT uint8_t CmdN_VoltageSet(int32_t headId, void *voltage, int32_t voltageCount, int32_t waitMillSec, int32_t *exitContext) { return set("Voltage", headId, voltage, voltageCount); }
EXPORT uint8_t CmdN_VoltageTarget_Get(uint32_t headId, void *paramArray, int32_t *paramArraySize) { return get("Voltage", headId, 20.0f, paramArray, paramArraySize); }
EXPORT uint8_t CmdN_VoltageActual_Get(uint32_t headId, void *paramArray, int32_t *paramArraySize) { return get("Voltage", headId, 20.0f, paramArray, paramArraySize); }

EXPORT uint8_t CmdN_PulseWidthSet(int32_t headId, void *pulseWidth, int32_t pulseWidthCount) { return set("PulseWidth", headId, pulseWidth, pulseWidthCount); }
EXPORT uint8_t CmdN_PulseWidth_Get(int32_t headId, void *paramArray, int32_t *paramArraySize) { return get("PulseWidth", headId, 5.0f, paramArray, paramArraySize); }
