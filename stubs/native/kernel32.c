/*
 * Stand-in for kernel32.dll's SetThreadExecutionState (Windows), which the main program's
 * SleepStateController calls to keep the PC awake while it runs. Here there is no sleep to
 * prevent: it keeps the state set and answers the one set before, as Windows does.
 */
#include "stub.h"

static uint32_t state = 0x80000000u;   /* ES_CONTINUOUS */

EXPORT uint32_t SetThreadExecutionState(uint32_t esFlags)
{
    uint32_t previous = state;
    state = esFlags;
    return previous;
}
