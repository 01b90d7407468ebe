namespace DeviceControlCenter.Utils
{
    /// <summary>The wait results and timeout that AuxUtil.WaitEvent works with.</summary>
    static class WinApi
    {
        public const uint WAIT_OBJECT_0 = AuxUtil.WAIT_OBJECT_0;
        public const uint INFINITE = AuxUtil.INFINITE;
    }
}
