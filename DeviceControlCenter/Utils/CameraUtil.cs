/*
 * Forwards the camera assembly check and status get and set to one shared DevUtil built from the
 * "ConfigCamera" key and CameraConfigList.xml. Each call returns false when no instance is held.
 */
namespace DeviceControlCenter.Utils
{
    class CameraUtil
    {
        static readonly string GPS_CONFIG_FILE_NAME = "CameraConfigList.xml";

        static DevUtil CamInfo = new DevUtil("ConfigCamera", GPS_CONFIG_FILE_NAME);

        public static bool IsCameraAssembly()
        {
            if (CamInfo == null) return false;

            return CamInfo.IsDeviceAssembly();
        }

        public static bool GetCameraStatus(ref bool bStatus)
        {
            if (CamInfo == null) return false;

            return CamInfo.GetDeviceStatus(ref bStatus);
        }

        public static bool SetCameraStatus(bool bStatus)
        {
            if (CamInfo == null) return false;

            return CamInfo.SetDeviceStatus(bStatus);
        }
    }
}
