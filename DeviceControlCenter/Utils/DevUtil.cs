/*
 * Resolves a hardware module, named by a key, to a node and hardware-id pair, then reads or
 * switches its state through DeviceControlUtil. The constructor first tries a stored
 * "node=hardwareid" string from DeviceStatusViewModel.GetModuleInfo. If that fails, it reads an
 * XML list from the application's base directory, probes each entry with Valid, keeps the first
 * valid one and stores it back with SetModuleInfo. The pair lives in DevInfo, bExist records
 * whether a pair was resolved, and bFound caches the validity flag. GetDeviceStatus and
 * SetDeviceStatus need bExist and DevInfo, poll WaitDeviceAlready, then call DeviceControlUtil,
 * logging exceptions and returning false.
 */
using DeviceControlCenter.ViewModel;
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DeviceControlCenter.Utils
{
    class DevUtil
    {
        /// <summary>
        /// Mutable holder for one node string and one hardware-id string; DevUtil passes both
        /// together to every DeviceControlUtil call.
        /// </summary>
        public class DEVINFO
        {
            private string node;
            private string hardwareid;

            public DEVINFO(string node, string hardwareid)
            {
                this.Node = node;
                this.HardwareId = hardwareid;
            }

            public string Node
            {
                get { return node; }
                set { node = value; }
            }

            public string HardwareId
            {
                get { return hardwareid; }
                set { hardwareid = value; }
            }
        }

        /// <summary>
        /// True only when DeviceIsExists resolved DevInfo; it is set once at construction and never
        /// refreshed.
        /// </summary>
        private bool bExist;
        /// <summary>
        /// Validity flag written through DeviceIsValid; it stays false if DevInfo was never
        /// resolved, because DeviceIsValid then leaves it untouched.
        /// </summary>
        private bool bFound;
        DEVINFO DevInfo;

        public DevUtil(string strKey, string xmlConfigFile)
        {
            // Must run before the validity check, since DeviceIsValid does nothing until DevInfo
            // is set; the boolean that DeviceIsValid returns is ignored here.
            this.bExist = this.DeviceIsExists(strKey, xmlConfigFile);
            this.DeviceIsValid(ref bFound);
        }

        public bool IsDeviceAssembly()
        {
            return this.bExist;
        }

        /// <summary>
        /// With bRechecker false this returns the flag cached at construction; with true it queries
        /// again first, and when DevInfo is null the previous value stays.
        /// </summary>
        public bool IsDeviceFounded(bool bRechecker = false)
        {
            if (bRechecker)
            {
                this.DeviceIsValid(ref bFound);
            }
            return this.bFound;
        }

        /// <summary>
        /// Returns true only when the device was resolved, became valid within the wait, and
        /// GetStatus itself returned true; on every earlier false return bStatus keeps the value
        /// the caller passed.
        /// </summary>
        public bool GetDeviceStatus(ref bool bStatus)
        {
            if (!this.bExist)
            {
                return false;
            }

            if (null == DevInfo)
            {
                return false;
            }

            // May block the calling thread for up to about nine seconds while polling validity.
            if (!this.WaitDeviceAlready())
            {
                return false;
            }

            bool bRet = false;
            try
            {
                bRet = DeviceControlUtil.getInstance().GetStatus(DevInfo.Node, DevInfo.HardwareId, ref bStatus);
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
            return bRet;
        }

        /// <summary>
        /// Same gate sequence as GetDeviceStatus; the result is SetStatus's return, or false if any
        /// gate fails or the call throws.
        /// </summary>
        public bool SetDeviceStatus(bool bStatus)
        {
            if (!this.bExist)
            {
                return false;
            }

            if (null == DevInfo)
            {
                return false;
            }

            if (!WaitDeviceAlready())
            {
                return false;
            }

            bool bRet = false;
            try
            {
                bRet = DeviceControlUtil.getInstance().SetStatus(DevInfo.Node, DevInfo.HardwareId, bStatus);
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }
            return bRet;
        }

        /// <summary>
        /// Polls DeviceIsValid until both the call and the flag are true. Because i is
        /// pre-incremented and compared with 10, the loop runs for i = 1 through 9: nine attempts
        /// with a one-second sleep after each failure. A device that never becomes valid therefore
        /// costs about nine seconds.
        /// </summary>
        public bool WaitDeviceAlready()
        {
            bool bRet = false;
            int retry = 10;
            int i = 0;
            while (++i < retry)
            {
                bool bValid = false;
                bool ret = this.DeviceIsValid(ref bValid);
                if (ret && bValid)
                {
                    bRet = true;
                    break;
                }
                System.Threading.Thread.Sleep(1000);
            }
            return bRet;
        }

        public bool DeviceIsValid(ref bool bValid)
        {
            bool bRet = false;
            // Without a resolved DevInfo this returns false and leaves bValid as the caller passed
            // it.
            if (null != DevInfo)
            {
                bRet = DeviceControlUtil.getInstance().Valid(DevInfo.Node, DevInfo.HardwareId, ref bValid);
            }
            return bRet;
        }

        /// <summary>
        /// Two-stage lookup that sets DevInfo as a side effect and returns true when a pair was
        /// resolved. Each stage has its own catch, so an exception in the cached-string stage still
        /// lets the file stage run.
        /// </summary>
        private bool DeviceIsExists(string strKey, string strConfigFile)
        {
            bool bRet = false;
            char splitChar = '=';

            try
            {
                if (!bRet)
                {
                    string strStatus = DeviceStatusViewModel.GetInstance().GetModuleInfo(strKey);
                    if (!string.IsNullOrEmpty(strStatus))
                    {
                        // The stored string must split into exactly two parts. "A=B" gives Node
                        // "A" and HardwareId "B", while "A=B=C" or a string without '=' falls
                        // through to the XML search.
                        string[] strInfo = strStatus.Split( splitChar );
                        if (2 == strInfo.Length)
                        {
                            DevInfo = new DEVINFO(strInfo[0], strInfo[1]);
                            bRet = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }

            try
            {
                if (!bRet)
                {
                    // A missing or malformed file makes getConfigDeviceInfo throw, which lands in
                    // the catch below and leaves bRet false.
                    Dictionary<string, DEVINFO> deviceInfoList = this.getConfigDeviceInfo(strConfigFile);
                    foreach (KeyValuePair<string, DEVINFO> info in deviceInfoList)
                    {
                        DEVINFO devInfo = info.Value;

                        // Valid's return value is discarded; only the ref flag it writes into bRet
                        // decides whether this entry is taken, and the loop stops at the first
                        // valid entry in dictionary order.
                        DeviceControlUtil.getInstance().Valid(devInfo.Node, devInfo.HardwareId, ref bRet);

                        if (bRet)
                        {
                            DevInfo = new DEVINFO(devInfo.Node, devInfo.HardwareId);
                            // Stored in the same "node=hardwareid" form the first stage parses, so
                            // later lookups with this key can skip the file scan.
                            DeviceStatusViewModel.GetInstance().SetModuleInfo(strKey, DevInfo.Node + splitChar.ToString() + DevInfo.HardwareId);
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.GetLogger("Exception").Info("Exception() :" + e.Message + e.StackTrace);
            }

            return bRet;
        }

        /// <summary>
        /// Builds a map from column 0 of the first table to a DEVINFO whose node is column 2 and
        /// whose hardware id is column 1. The path is the base directory with the file name
        /// appended directly.
        /// </summary>
        private Dictionary<string, DEVINFO> getConfigDeviceInfo(string configFileName)
        {
            Dictionary<string, DEVINFO> configInfo = new Dictionary<string, DEVINFO>();

            //获取用户配置文件的根目录
            string configFilePath = AppDomain.CurrentDomain.BaseDirectory + configFileName;

            XmlTextReader r = null;
            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {
                XmlDocument doc = new XmlDocument();
                // Turns off resolution of external resources while loading the file; the reader
                // below does the same.
                doc.XmlResolver = null;
                // 加载配置文件的根目录
                doc.Load(configFilePath);
                // The loaded text goes to DataSet.ReadXml, so repeated elements become rows of
                // Tables[0] read by column position.
                r = new XmlTextReader(new StringReader(doc.InnerXml));
                r.XmlResolver = null;
                ds.ReadXml(r);
                // A key repeated in column 0 makes Add throw, so the whole file is rejected rather
                // than keeping the first entry.
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    DEVINFO devInfo = new DEVINFO(row.ItemArray[2].ToString(), row.ItemArray[1].ToString());
                    configInfo.Add(row.ItemArray[0].ToString(), devInfo);

                }
                return configInfo;
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception carrying only the message; the original type and
                // stack trace are not kept.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on both return and throw, so the reader is closed either way.
                if (r != null)
                {
                    r.Close();
                }
            }
        }
    }
}
