/*
 * Reads and writes appSettings entries of one configuration file, given by path, through
 * ConfigurationManager.OpenMappedExeConfiguration instead of the application's own config. Each
 * call reopens the file, so a value saved by SetConfigKey is seen by the next GetConfigKey on the
 * same path.
 */
using System.Configuration;

namespace Starter
{
    class ConfigHelper
    {
        /// <summary>
        /// 配置文件路径
        /// </summary>
        private string ConfigPath = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ConfigHelper(string configPath)
        {
            this.ConfigPath = configPath;
        }

        /// <summary>
        /// 取得key的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetConfigKey(string key)
        {
            // A missing key and a key with an empty value both come back as string.Empty, so
            // callers cannot tell them apart.
            Configuration Con = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = ConfigPath }, ConfigurationUserLevel.None);
            if (Con.AppSettings.Settings[key] != null)
            {
                return Con.AppSettings.Settings[key].Value;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 设置key的value的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetConfigKey(string key, string value)
        {
            try
            {
                Configuration Con = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = ConfigPath }, ConfigurationUserLevel.None);
                if (Con.AppSettings.Settings[key] != null)
                    Con.AppSettings.Settings[key].Value = value;
                else
                    Con.AppSettings.Settings.Add(key, value);

                // Modified writes only changed settings; RefreshSection discards
                // ConfigurationManager's cached appSettings so its next read goes to disk.
                Con.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch
            {
                // Any exception while opening or saving is swallowed and reported only as false.
                return false;
            }
        }
    }
}
