/*
 * Thin static wrappers over the Win32 private-profile calls for reading and writing key values in
 * an INI file at a path the caller gives.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DeviceControlCenter.Utils
{
    class INIUtils
    {
        #region 声明 INI 相关的 API 函数
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);


        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion 声明部分结束

        #region 函数部分
        /// <summary>
        /// The API's success result is not checked, so a failed write raises no error here.
        /// </summary>
        public static void IniWriteValue(string inipath, string Section, string Key, string Value)
        {
            try
            {
                WritePrivateProfileString(Section, Key, Value, inipath);
            }
            catch
            {
                throw;
            }
           
        }

        /// <summary>
        /// Reads into a 500-character buffer, so longer values come back cut short. A missing
        /// section or key yields the empty default, and surrounding whitespace is trimmed.
        /// </summary>
        public static string IniReadValue(string inipath,string Section, string Key)
        {
            try
            {
                StringBuilder temp = new StringBuilder(500);
                GetPrivateProfileString(Section, Key, "", temp, 500, inipath);
                return temp.ToString().Trim();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Only reports whether the path names an existing file.
        /// </summary>
        public static bool ExistINIFile(string inipath)
        {
            try
            {
                return File.Exists(inipath);
            }
            catch
            {
                throw;
            }
        }
        #endregion 函数部分
    }
}
