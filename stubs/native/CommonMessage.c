/*
 * Stand-in for CommonMessage.DLL, the printer driver's message hub (the boards are a device).
 * Callbacks given to CM_Callback_Add are kept; every message (the stand-ins' own: printer status,
 * Print_Start, Print_End, progress; and those the program posts) reaches them from the stand-in's
 * own thread, as the board's messages would. It never posts AvailableTimeUsedUp by itself; a test
 * may post it through CM_PostMessage, to show the program's own expiry path.
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t CM_Initialize(void)
{
    return 1;
}

EXPORT uint8_t CM_UnInitialize(void)
{
    return 1;
}

EXPORT uint8_t CM_Callback_Add(void *customParam, void *callback)
{
    return (uint8_t)sc_cm_add(customParam, (sc_cm_callback)callback);
}

EXPORT uint8_t CM_Callback_Remove(void *customParam, void *callback)
{
    return (uint8_t)sc_cm_remove(customParam, (sc_cm_callback)callback);
}

/* The buffer is copied during the call: the caller frees it when the call returns. */
EXPORT uint8_t CM_PostMessage(int32_t messageId, void *messageBuffer, int32_t messageBufferLen)
{
    sc_post(messageId, messageBuffer, messageBuffer ? messageBufferLen : 0);
    return 1;
}
