/*
 * Stand-in for VelreVia.dll, which reads and writes the print heads' waveforms, voltages and Mn
 * data on the head board (a device). What is written to a head's unit is what is read back from
 * it (kept in a file, as the board keeps it: stubcore.c); nothing is read before it was written.
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

#define UNITS 4

static const char *unit_key(const char *what, int32_t headIndex, int32_t unitIndex, char *out, int size)
{
    snprintf(out, size, "RW_%s|%d|%d", what, (int)headIndex, (int)unitIndex);
    return out;
}

EXPORT uint8_t RW_WriteWave_OneUnit(void *waveDataBuffer, int32_t waveDataCount, int32_t headIndex, int32_t unitIndex)
{
    char k[64];
    if (waveDataCount < 0 || (waveDataCount > 0 && !waveDataBuffer)) return 0;
    sc_set(unit_key("Wave", headIndex, unitIndex, k, sizeof k), waveDataBuffer, waveDataCount * SIZEOF_SWaveData);
    return 1;
}

/* The same waveform to every unit of the heads listed; done at once, so never running after. */
EXPORT uint8_t RW_WriteWave_Start(void *waveDataBuffer, int32_t waveDataCount, void *headIndexBuffer, int32_t headIndexCount)
{
    const int32_t *heads = headIndexBuffer;
    if (headIndexCount < 0 || (headIndexCount > 0 && !heads)) return 0;
    for (int h = 0; h < headIndexCount; h++)
        for (int u = 0; u < UNITS; u++)
            if (!RW_WriteWave_OneUnit(waveDataBuffer, waveDataCount, heads[h], u)) return 0;
    return 1;
}

EXPORT uint8_t RW_WriteWave_IsRunning(void)
{
    return 0;
}

EXPORT uint8_t RW_ReadWave_OneUnit(int32_t headIndex, int32_t unitIndex, void *waveDataBuffer, int32_t *waveDataCount, uint32_t millisecondTimeout, void *exitContext)
{
    char k[64];
    return (uint8_t)sc_fill_key(unit_key("Wave", headIndex, unitIndex, k, sizeof k), SIZEOF_SWaveData, NULL, 0, waveDataBuffer, waveDataCount);
}

EXPORT uint8_t RW_WriteVoltage_OneUnit(int32_t headIndex, int32_t unitIndex, float voltage, uint32_t millisecondTimeout, void *exitContext)
{
    char k[64];
    sc_set(unit_key("Voltage", headIndex, unitIndex, k, sizeof k), &voltage, sizeof voltage);
    return 1;
}

/* SUnitVoltage_Ralvirix: unitIndex, voltage */
EXPORT uint8_t RW_WriteVoltage_OneHead(int32_t headIndex, void *unitVoltageBuffer, int32_t unitVoltageCount, uint32_t millisecondTimeout, void *exitContext)
{
    const unsigned char *p = unitVoltageBuffer;
    if (unitVoltageCount < 0 || (unitVoltageCount > 0 && !p)) return 0;
    for (int i = 0; i < unitVoltageCount; i++, p += SIZEOF_SUnitVoltage_Ralvirix) {
        int32_t unitIndex;
        float voltage;
        memcpy(&unitIndex, p, 4);
        memcpy(&voltage, p + 4, 4);
        RW_WriteVoltage_OneUnit(headIndex, unitIndex, voltage, millisecondTimeout, exitContext);
    }
    return 1;
}

EXPORT uint8_t RW_ReadVoltage_OneUnit(int32_t headIndex, int32_t unitIndex, float *voltage, uint32_t millisecondTimeout, void *exitContext)
{
    char k[64];
    float v = 0;
    if (!voltage) return 0;
    sc_get(unit_key("Voltage", headIndex, unitIndex, k, sizeof k), &v, sizeof v);
    *voltage = v;
    return 1;
}

EXPORT uint8_t RW_WriteMnData(int32_t headIndex, void *mnDataBuffer, int32_t mnDataCount)
{
    char k[64];
    if (mnDataCount < 0 || (mnDataCount > 0 && !mnDataBuffer)) return 0;
    sc_set(unit_key("MnData", headIndex, 0, k, sizeof k), mnDataBuffer, mnDataCount * SIZEOF_SMnData);
    return 1;
}

EXPORT uint8_t RW_ReadMnData(int32_t headIndex, void *mnDataBuffer, int32_t *mnDataCount)
{
    char k[64];
    return (uint8_t)sc_fill_key(unit_key("MnData", headIndex, 0, k, sizeof k), SIZEOF_SMnData, NULL, 0, mnDataBuffer, mnDataCount);
}

/* ---- a head's waveforms and Mn data in a file: the stand-in's own plain XML, read back by Import ---- */

static void hex_out(FILE *f, const char *name, const char *key)
{
    int n = sc_len(key);
    unsigned char buf[65536];
    if (n < 0) return;
    if (n > (int)sizeof buf) n = sizeof buf;
    sc_get(key, buf, n);
    fprintf(f, "  <%s>", name);
    for (int i = 0; i < n; i++) fprintf(f, "%02x", buf[i]);
    fprintf(f, "</%s>\n", name);
}

EXPORT uint8_t RW_WaveAndMnData_Export(int32_t headIndex, const char *xmlFileFullPath, uint32_t millisecondTimeout, void *exitContext)
{
    char k[64], path[1024], name[16];
    int i;
    for (i = 0; xmlFileFullPath && xmlFileFullPath[i] && i < (int)sizeof path - 1; i++) path[i] = xmlFileFullPath[i] == '\\' ? '/' : xmlFileFullPath[i];
    path[i] = 0;
    FILE *f = fopen(path, "w");
    if (!f) return 0;
    fprintf(f, "<WaveAndMnData>\n");
    for (int u = 0; u < UNITS; u++) {
        snprintf(name, sizeof name, "Wave%d", u);
        hex_out(f, name, unit_key("Wave", headIndex, u, k, sizeof k));
    }
    hex_out(f, "MnData", unit_key("MnData", headIndex, 0, k, sizeof k));
    fprintf(f, "</WaveAndMnData>\n");
    return (uint8_t)(fclose(f) == 0);
}

/* Each element of the file goes back to the head given. */
EXPORT uint8_t RW_WaveAndMnData_Import(int32_t headIndex, const char *xmlFileFullPath)
{
    char line[140000], name[16], k[64], path[1024];
    unsigned char buf[65536];
    int i, any = 0;
    for (i = 0; xmlFileFullPath && xmlFileFullPath[i] && i < (int)sizeof path - 1; i++) path[i] = xmlFileFullPath[i] == '\\' ? '/' : xmlFileFullPath[i];
    path[i] = 0;
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        char *open = strchr(line, '<'), *close, *end;
        if (!open || open[1] == '/' || !(close = strchr(open, '>')) || !(end = strstr(close, "</"))) continue;
        int nlen = (int)(close - open - 1), n = 0;
        if (nlen <= 0 || nlen >= (int)sizeof name) continue;
        memcpy(name, open + 1, nlen);
        name[nlen] = 0;
        for (char *p = close + 1; p + 1 < end && n < (int)sizeof buf; p += 2) {
            unsigned v;
            if (sscanf(p, "%2x", &v) != 1) break;
            buf[n++] = (unsigned char)v;
        }
        int u;
        if (sscanf(name, "Wave%d", &u) == 1 && u >= 0 && u < UNITS) sc_set(unit_key("Wave", headIndex, u, k, sizeof k), buf, n);
        else if (strcmp(name, "MnData") == 0) sc_set(unit_key("MnData", headIndex, 0, k, sizeof k), buf, n);
        else continue;
        any = 1;
    }
    fclose(f);
    return (uint8_t)any;
}

EXPORT uint8_t RW_DivisionCount_Get(int32_t headIndex, int32_t*divisionCount, uint32_t millisecondTimeout, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "RW_DivisionCount|%lld", (long long)headIndex);
    if (divisionCount && !sc_get(key, divisionCount, sizeof *divisionCount)) *divisionCount = (int32_t)1;
    return 1;
}

EXPORT uint8_t RW_DivisionCount_Set(int32_t headIndex, int32_t divisionCount, uint32_t millisecondTimeout, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "RW_DivisionCount|%lld", (long long)headIndex);
    int32_t v_ = (int32_t)divisionCount;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t RW_FireOffset_Get(int32_t headIndex, int32_t*fireOffset, uint32_t millisecondTimeout, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "RW_FireOffset|%lld", (long long)headIndex);
    if (fireOffset && !sc_get(key, fireOffset, sizeof *fireOffset)) *fireOffset = (int32_t)0;
    return 1;
}

EXPORT uint8_t RW_FireOffset_Set(int32_t headIndex, int32_t fireOffset, uint32_t millisecondTimeout, void *exitContext)
{
    char key[512];
    snprintf(key, sizeof key, "RW_FireOffset|%lld", (long long)headIndex);
    int32_t v_ = (int32_t)fireOffset;
    sc_set(key, &v_, sizeof v_);
    return 1;
}

EXPORT uint8_t RW_WriteWave_Abort(void)
{
    return 1;
}

EXPORT uint8_t RW_WriteWave_WaitExit(uint32_t millisecondTimeout)
{
    return 1;
}
