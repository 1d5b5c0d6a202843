/*
 * Stand-in for MoveRelative_X.dll, which drives the printer's carriage (X motor, a device). Moves
 * change the stored X position and pass through Moving_X when asked to update the printer status;
 * go-to-origin and set-as-origin set it to 0; finding the end point moves it to the limit; the
 * search for the media (AutoSetOrigin_X) takes it to 0 and posts where it stood as the media edge.
 */
#include "stub.h"
#include "structs.h"
#include <stdio.h>
#include <string.h>

#define X 1
/* one step of the panel's left and right keys, and the end point when none was stored: pulses */
#define X_STEP 720
#define X_LIMIT 72000
/* X positions in pixels at 720 dpi (one pulse a pixel), as Command_Common.c reads them */
#define X_DPI 720

EXPORT uint8_t MRX_Motor2Origin_X(int32_t type, uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_origin(X, updatePrinterStatus);
}

/* At the end of the search, MediaStartPos: the media edge in pixels at XPrinterResolution_Max. */
EXPORT uint8_t MRX_AutoSetOrigin_X(uint8_t runInBackgroundThread, void *exitContext, uint32_t milliseconds, uint8_t updatePrinterStatus)
{
    int32_t resolution = 720;
    sc_get("GC_XPrinterResolution_Max", &resolution, sizeof resolution);
    int32_t edge = (int32_t)((int64_t)sc_position_get(X) * resolution / X_DPI);
    if (!sc_move_origin(X, updatePrinterStatus)) return 0;
    sc_post(MSG_MediaStartPos, &edge, sizeof edge);
    return 1;
}

EXPORT uint8_t MRX_FindEndPoint_X(int32_t type, uint8_t runInBackgroundThread, void *exitContext, uint8_t updatePrinterStatus)
{
    int32_t limit = X_LIMIT;
    sc_get("CmdC_LimitPosition_X", &limit, sizeof limit);
    return (uint8_t)sc_move_by(X, limit - sc_position_get(X), updatePrinterStatus);
}

EXPORT uint8_t MRX_MotorMoveStart_X(uint8_t runInBackgroundThread, int32_t type, int32_t dir, void *exitContext, uint8_t updatePrinterStatus)
{
    return (uint8_t)sc_move_start(X, dir == 1 ? 1 : dir == 2 ? -1 : 0, updatePrinterStatus);
}

EXPORT uint8_t MRX_MotorMoveStop_X(void)
{
    return (uint8_t)sc_move_stop(X);
}

EXPORT uint8_t MRX_MotorMove_X_Distance_Left(void)
{
    return (uint8_t)sc_move_by(X, -X_STEP, 1);
}

EXPORT uint8_t MRX_MotorMove_X_Distance_Right(void)
{
    return (uint8_t)sc_move_by(X, X_STEP, 1);
}

EXPORT uint8_t MRX_SimulatePrint_Start(void)
{
    sc_status_set(18);   /* EPrinterStatus.Simulate_Print */
    return 1;
}

EXPORT uint8_t MRX_SimulatePrint_Stop(void)
{
    if (sc_status_get() == 18) sc_status_set(PS_Ready);
    return 1;
}

EXPORT uint8_t MRX_CleanConfig_AdjustHeadHeight(void)
{
    sc_pass_through(PS_Moving_Z, 200);
    return 1;
}

EXPORT uint8_t MRX_AutoCheckGearRatio(uint32_t maxFreq, uint8_t runInBackgroundThread, int32_t permitDiffer)
{
    return 1;
}

EXPORT uint8_t MRX_AutoSetGearRatio(uint32_t maxFreq, int32_t pwmCount, uint8_t runInBackgroundThread)
{
    return 1;
}
