/*
 * Stand-in for MimeraScreenRotateHelperApi64.dll, the vendor library through which DeviceControlCenter's
 * DTScreenRotateManager reads and sets the displays' orientation and topology and switches automatic
 * rotation. It keeps in memory one display, the internal panel (index 0), at 0 degrees, the topology
 * (internal only at first) and the auto-rotate switch; orientations are 0, 90, 180 or 270 and the
 * topologies 0 internal, 1 clone, 2 extend, 3 external. Calls work between Initialize and Uninitialize.
 * BOOLs are ints.
 */
#define DISPLAYS 1

static int init_count;
static int auto_rotate;
static int topology;
static int orientation[DISPLAYS];

int ScreenRotateHelper_Initialize(void)
{
    init_count++;
    return 1;
}

int ScreenRotateHelper_Uninitialize(void)
{
    if (init_count == 0)
        return 0;
    init_count--;
    return 1;
}

int ScreenRotateHelper_AutoDisplayRotate(int activate)
{
    if (init_count == 0)
        return 0;
    auto_rotate = activate != 0;
    return 1;
}

int ScreenRotateHelper_GetDisplayTopology(int *value)
{
    if (init_count == 0 || value == 0)
        return 0;
    *value = topology;
    return 1;
}

int ScreenRotateHelper_SetDisplayTopology(int value)
{
    if (init_count == 0 || value < 0 || value > 3)
        return 0;
    topology = value;
    return 1;
}

int ScreenRotateHelper_GetDisplayCount(int *count, int *internal)
{
    if (init_count == 0 || count == 0 || internal == 0)
        return 0;
    *count = DISPLAYS;
    *internal = 1;
    return 1;
}

int ScreenRotateHelper_GetDisplayOrientation(int index, int *value)
{
    if (init_count == 0 || index < 0 || index >= DISPLAYS || value == 0)
        return 0;
    *value = orientation[index];
    return 1;
}

int ScreenRotateHelper_SetDisplayOrientation(int index, int value)
{
    if (init_count == 0 || index < 0 || index >= DISPLAYS || value < 0 || value > 270 || value % 90 != 0)
        return 0;
    orientation[index] = value;
    return 1;
}
