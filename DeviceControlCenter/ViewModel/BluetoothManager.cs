/*
 * Wraps a Bluetooth utility so callers can read the radio's state as one of three statuses and
 * switch it on or off. Both methods check that the Bluetooth support assembly is present before
 * calling BluetoothUtil. They fall back to ST_INVALID or false when a check fails, and keep no
 * state between calls.
 */
using DeviceControlCenter.Utils;

namespace DeviceControlCenter.ViewModel
{
    /// <summary>
    /// 掌上电脑蓝牙管理
    /// </summary>
    class BluetoothManager
    {
        /// <summary>
        /// 蓝牙状态枚举
        /// </summary>
        public enum BluetoothStatus
        {
            /// <summary>
            /// 无效
            /// </summary>
            ST_INVALID = 0,

            /// <summary>
            /// 使能
            /// </summary>
            ST_ENABLED,

            /// <summary>
            /// 禁用
            /// </summary>
            ST_DISABLED,
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BluetoothManager()
        {
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~BluetoothManager()
        {
        }

        /// <summary>
        /// 获取蓝牙状态
        /// </summary>
        /// <returns>蓝牙当前状态</returns>
        public BluetoothStatus GetBluetoothStatus()
        {
            // Stays ST_INVALID unless both the assembly check and the read succeed.
            BluetoothStatus _status = BluetoothStatus.ST_INVALID;
            bool bStatus = false;
            // The && short-circuits, so the status is never read when the assembly is missing.
            if ((BluetoothUtil.IsBluetoothAssembly()) 
                    && (BluetoothUtil.GetBluetoothStatus(ref bStatus)))
            {
                // A successful read of true gives ST_ENABLED, and false gives ST_DISABLED.
                _status = (bStatus == true) ?
                    BluetoothStatus.ST_ENABLED : BluetoothStatus.ST_DISABLED;
            }
            return _status;
        }

        /// <summary>
        /// 设置蓝牙状态
        /// </summary>
        /// <param name="bStatus">蓝牙设置状态</param>
        /// <returns>设置结果 true:成功 false:失败</returns>
        public bool SetBlueToothStatus(bool bStatus)
        {
            bool bRet = false;
            // Returns false both when the assembly is missing and when setting fails, so callers
            // cannot tell these cases apart.
            if ((BluetoothUtil.IsBluetoothAssembly())
                && (BluetoothUtil.SetBluetoothStatus(bStatus)))
            {
                bRet = true;
            }
            return bRet;
        }
    }
}
