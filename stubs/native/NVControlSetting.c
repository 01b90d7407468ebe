/*
 * Stand-in for NVControlSetting.dll, which sets the graphics driver's global preferred processor
 * (0 = auto-select, 1 = high-performance GPU). Here the preference is kept in this process.
 */
#include <stdint.h>

static uint8_t preferred = 0;

void SetNVCtrlPanel(uint8_t status)
{
    preferred = status;
}

