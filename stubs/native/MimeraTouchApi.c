/*
 * Stand-in for MimeraTouchApi64.dll, the vendor library through which DeviceControlCenter's TouchManager
 * switches the touch panel on or off and sets its touch mode (0 finger on AC, 1 glove, 2 water, 3 finger
 * on DC). It keeps the panel in memory: on, in finger-AC mode, until told otherwise. Calls return the
 * MIMERA_TOUCH_ERROR codes: Connect needs Initialize, and the status and mode calls need a connection;
 * the panel takes the four modes and no other. It has no firmware or SDK version string to give.
 * BOOLs are ints.
 */
enum { OK = 0, ERROR_INITIALIZE = 1, ERROR_PARAMETER = 3, ERROR_NOT_CONNECTED = 4, ERROR_NOT_SUPPORT = 5 };

static int init_count;
static int connected;
static int touch_on = 1;
static int touch_mode;

static int mode_valid(int mode)
{
    return mode >= 0 && mode <= 3;
}

int MimeraTouchApi_Initialize(void)
{
    init_count++;
    return OK;
}

int MimeraTouchApi_Uninitialize(void)
{
    if (init_count == 0)
        return ERROR_INITIALIZE;
    if (--init_count == 0)
        connected = 0;
    return OK;
}

int MimeraTouchApi_Connect(void)
{
    if (init_count == 0)
        return ERROR_INITIALIZE;
    connected = 1;
    return OK;
}

int MimeraTouchApi_Disconnect(void)
{
    if (!connected)
        return ERROR_NOT_CONNECTED;
    connected = 0;
    return OK;
}

int MimeraTouchApi_GetFirmwareInfo(char *firmware, int length)
{
    return connected ? ERROR_NOT_SUPPORT : ERROR_NOT_CONNECTED;
}

int MimeraTouchApi_GetSDKVersion(char *version, int length)
{
    return ERROR_NOT_SUPPORT;
}

int MimeraTouchApi_SetTouchStatus(int on)
{
    if (!connected)
        return ERROR_NOT_CONNECTED;
    touch_on = on != 0;
    return OK;
}

int MimeraTouchApi_GetTouchStatus(int *on)
{
    if (!connected)
        return ERROR_NOT_CONNECTED;
    if (on == 0)
        return ERROR_PARAMETER;
    *on = touch_on;
    return OK;
}

int MimeraTouchApi_SetTouchMode(int mode)
{
    if (!connected)
        return ERROR_NOT_CONNECTED;
    if (!mode_valid(mode))
        return ERROR_PARAMETER;
    touch_mode = mode;
    return OK;
}

int MimeraTouchApi_GetTouchMode(int *mode)
{
    if (!connected)
        return ERROR_NOT_CONNECTED;
    if (mode == 0)
        return ERROR_PARAMETER;
    *mode = touch_mode;
    return OK;
}

int MimeraTouchApi_TouchModeValid(int mode, int *valid)
{
    if (!connected)
        return ERROR_NOT_CONNECTED;
    if (valid == 0)
        return ERROR_PARAMETER;
    *valid = mode_valid(mode);
    return OK;
}
