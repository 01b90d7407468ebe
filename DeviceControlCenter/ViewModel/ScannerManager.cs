namespace DeviceControlCenter.ViewModel
{
    /// <summary>The scanner is switched through ScannerUtil; this manager only holds its place.</summary>
    class ScannerManager
    {
    }
}
