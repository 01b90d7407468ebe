/*
 * Stand-in for MimeraVolumeHelperApi64.dll, the vendor library that DeviceControlCenter's VolumeManager
 * initialises before it uses the default audio endpoint (the volume and mute themselves are the Core
 * Audio stand-in's, stubs/CoreAudioApi), and through which it asks to be told of volume changes. It keeps
 * whether it is initialised (the calls nest) and the callback that Notify registers; no change reaches
 * it here, so the callback is kept, not called. Notify works between Initialize and Uninitialize.
 */
static int init_count;
static void *notify_callback;
static unsigned int notify_context;

int VolumeHelper_Initialize(void)
{
    init_count++;
    return 1;
}

int VolumeHelper_Uninitialize(void)
{
    if (init_count == 0)
        return 0;
    if (--init_count == 0)
        notify_callback = 0;
    return 1;
}

int VolumeHelper_Notify(void *hwnd, unsigned int message, void *event, void *callback, unsigned int context)
{
    if (init_count == 0)
        return 0;
    notify_callback = callback;
    notify_context = context;
    return 1;
}
