/*
 * Stand-in for MoveCommon.dll, which drives the printer's Y, Z and other motors (a device). Moves
 * change the stored position and pass through a Moving state when asked to update the printer
 * status; go-to-origin sets the position to 0.
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

/* UDirectionType: 1 is the positive way (Left2Right, Back2Front, Up2Down...), 2 the negative. */
static int sign_of(int32_t dir)
{
    return dir == 1 ? 1 : dir == 2 ? -1 : 0;
}

EXPORT uint8_t MC_Initialize(void)
{
    return 1;
}

EXPORT uint8_t MC_MotorDir_General2Certain(int32_t motorId, int32_t generalDir, int32_t *dir)
{
    /* EDirectionGeneralType: Positive 1, Negative 2 */
    if (!dir) return 0;
    *dir = generalDir == 1 ? 1 : generalDir == 2 ? 2 : 0;
    return 1;
}

/* SMotorParam: motorId, maxFreq, minFreq, pwmCount (the pulses to move), accelerateTime. */
EXPORT uint8_t MC_MotorMoveByAbsDistance(void *motorParam, int32_t *dir, uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus)
{
    int32_t p[5];
    if (!motorParam || !dir) return 0;
    memcpy(p, motorParam, sizeof p);
    return (uint8_t)sc_move_by(p[0], sign_of(*dir) * p[3], updatePrinterStatus);
}

EXPORT uint8_t MC_Motor2Origin_Y(uint8_t runInBackgroundThread, void *exitContext, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_origin(2, updatePrinterStatus);
}

EXPORT uint8_t MC_Motor2Origin_Z(uint8_t runInBackgroundThread, uint32_t milliseconds, void *exitContext, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_origin(3, updatePrinterStatus);
}

EXPORT uint8_t MC_MotorMoveStart(uint8_t runInBackgroundThread, int32_t type, int32_t dir, void *exitContext, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_start(sc_motor_of(type), sign_of(dir), updatePrinterStatus);
}

EXPORT uint8_t MC_MotorMoveStart_Y(uint8_t runInBackgroundThread, int32_t type, int32_t dir, void *exitContext, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_start(2, sign_of(dir), updatePrinterStatus);
}

EXPORT uint8_t MC_MotorMoveStart_Z(uint8_t runInBackgroundThread, int32_t type, int32_t dir, void *exitContext, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_start(3, sign_of(dir), updatePrinterStatus);
}

/* MotorMoveStop stops every motor moving but X (MoveRelative_X's), as the Y and Z ones do theirs. */
EXPORT uint8_t MC_MotorMoveStop(void)
{
    for (int32_t m = 2; m <= 6; m++) sc_move_stop(m);
    return 1;
}

EXPORT uint8_t MC_MotorMoveStop_Y(void)
{
    return (uint8_t)sc_move_stop(2);
}

EXPORT uint8_t MC_MotorMoveStop_Z(void)
{
    return (uint8_t)sc_move_stop(3);
}

EXPORT uint8_t MC_MotorMoveParam_Get(int32_t type, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "MC_MotorMoveParam|%lld", (long long)type);
    static const uint8_t d_[] = { 244, 1, 0, 0, 100, 0, 0, 0, 0, 0, 0, 0, 200, 0, 0, 0 };
    if (param && !sc_get(key, param, 16)) { memset(param, 0, 16); memcpy(param, d_, sizeof d_ < 16 ? sizeof d_ : 16); }
    return 1;
}

EXPORT uint8_t MC_MotorMoveParam_Set(int32_t type, void *param)
{
    char key[512];
    snprintf(key, sizeof key, "MC_MotorMoveParam|%lld", (long long)type);
    sc_set(key, param, 16);
    return 1;
}
