namespace DeviceControlCenter.ViewModel
{
    /// <summary>The orientation page sets the display through RotateManager; this manager only holds its place.</summary>
    class DisplayManager
    {
    }
}
