/*
 * Loads the FTP address, user name and password from Config\FTPAccount.config2 into FTPManager's
 * static properties. When that file is missing, the properties keep their earlier values.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Starter;

namespace Starter
{
    class ConfigManager
    {
        private ConfigManager()
        {
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        public static void Read()
        {
            // FTPAccount.config2
            string ftpAccountconfig_path = Application.StartupPath + "\\" + "Config\\FTPAccount.config2";
            if (System.IO.File.Exists(ftpAccountconfig_path))
            {
                ConfigHelper fTPAccount = new ConfigHelper(ftpAccountconfig_path);
                string ftpUrl = fTPAccount.GetConfigKey("FtpUrl");
                string result = Base64Encrypt.Decrypt(ftpUrl);
                // 判断是否以 "/" 结尾
                if (!string.IsNullOrEmpty(result))
                {
                    // FTPManager builds child paths by appending names straight onto FtpUrl, so
                    // the trailing slash is required.
                    if (!result.EndsWith("/")) result += "/";
                }
                FTPManager.FtpUrl = result;

                // Unlike the address and password, the user name is stored as read, without
                // Decrypt.
                FTPManager.FtpUser = fTPAccount.GetConfigKey("FtpUser");

                FTPManager.FtpPassword = Base64Encrypt.Decrypt(fTPAccount.GetConfigKey("FtpPassword"));
            }
        }
    }
}
