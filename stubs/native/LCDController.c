/*
 * Stand-in for LCDController.dll, which reports the printer's LCD panel keys (moves, pause,
 * cancel...) to the program (the panel is a device). The callbacks are kept; with no panel here,
 * no key is ever reported.
 */
#include "stub.h"
#include <stdio.h>
#include <string.h>

EXPORT uint8_t LCDC_LCDRelativeDataChanged_Callback_Add(void *customParam, void *callback)
{
    return (uint8_t)sc_lcd_add(customParam, (sc_lcd_callback)callback);
}

EXPORT uint8_t LCDC_LCDRelativeDataChanged_Callback_Remove(void *customParam, void *callback)
{
    return (uint8_t)sc_lcd_remove(customParam, (sc_lcd_callback)callback);
}
