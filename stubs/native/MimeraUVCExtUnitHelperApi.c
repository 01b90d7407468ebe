/*
 * Stand-in for MimeraUVCExtUnitHelperApi64.dll, the vendor library through which DeviceControlCenter's
 * UVCExtUnitManager reaches the rear camera's UVC extension unit to switch its LED (the flash) on or off.
 * It keeps the LED in memory, off at first: Connect needs Initialize, GetLED and SetLED need a
 * connection, Disconnect ends it. BOOLs are ints.
 */
static int init_count;
static int connected;
static int led_on;

int UVCExtUnitHelper_Initialize(void)
{
    init_count++;
    return 1;
}

int UVCExtUnitHelper_Uninitialize(void)
{
    if (init_count == 0)
        return 0;
    if (--init_count == 0)
        connected = 0;
    return 1;
}

int UVCExtUnitHelper_Connect(void)
{
    if (init_count == 0)
        return 0;
    connected = 1;
    return 1;
}

int UVCExtUnitHelper_Disconnect(void)
{
    if (!connected)
        return 0;
    connected = 0;
    return 1;
}

int UVCExtUnitHelper_GetLED(int *on)
{
    if (!connected || on == 0)
        return 0;
    *on = led_on;
    return 1;
}

int UVCExtUnitHelper_SetLED(int on)
{
    if (!connected)
        return 0;
    led_on = on != 0;
    return 1;
}
