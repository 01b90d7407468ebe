/*
 * Static helpers used by the other classes: size formatting, the executing assembly's file version
 * and a network check. They also read a line list from a text file, split a path into folder names
 * and a file name for blacklist checks, and hash a local file as an uppercase hex MD5 string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Starter
{
    class Tool
    {
        /// <summary>
        /// 根据文件大小返回字节的最优单位
        /// </summary>
        /// <param name="size">文件大小</param>
        /// <returns>K，M，G，T等</returns>
        public static string GetSize(double size)
        {
            string[] units = new string[] { "B", "KB", "MB", "GB", "TB", "PB" };
            double mod = 1024.0;
            int i = 0;
            // Divides by 1024 until the value is below 1024, counting steps as the unit index. For
            // example, 1536 gives 1.5 at index 1, shown as 2KB because Math.Round rounds halves to
            // even.
            while (size >= mod)
            {
                size /= mod;
                i++;
            }
            return (Math.Round(size)).ToString() + units[i];
        }

        /// <summary>
        /// 取得程序的文件版本号
        /// </summary>
        /// <returns>例如：1.0.0.0</returns>
        public static string AssemblyFileVersion()
        {
            //取得版本号
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            // Returns string.Empty when the assembly carries no AssemblyFileVersionAttribute.
            if (attributes.Length > 0)
                return ((AssemblyFileVersionAttribute)attributes[0]).Version;
            else
                return string.Empty;

        }

        /// <summary>
        /// 判断当前电脑是否开启了网络
        /// </summary>
        /// <returns></returns>
        public static bool IsNetworkAvailable()
        {
            // True when any interface is up and is neither loopback nor tunnel; it does not test
            // whether the FTP server can be reached.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Any(ni => ni.OperationalStatus == OperationalStatus.Up &&
                           ni.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                           ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
        }

        /// <summary>
        /// 读取指定的文本文件
        /// 列如txt文件，一行一行数据，文件没有内容则返回未 null
        /// Config/LocalFileBlacklist.txt
        /// Config/LocalDirectoryBlacklist.txt
        /// </summary>
        /// <param name="path"></param>
        public static List<string> ReadString(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            if (!File.Exists(path))
                return null;

            // Lines are trimmed and blank ones dropped. Null is returned for an empty path, a
            // missing file or a file with no remaining lines, never an empty list.
            var lns = File.ReadAllLines(path)
                         .Select(line => line.Trim())
                         .Where(line => !string.IsNullOrEmpty(line))
                         .ToList();
            if (lns != null && lns.Count > 0)
                return lns;
            else
                return null;
        }

        /// <summary>
        /// 取得文件夹路径中每个文件夹名称和文件名称
        /// </summary>
        /// <param name="path">文件文件夹路径</param>
        /// <returns>文件、文件夹名</returns>
        public static FileDataInfo GetDirectoriesList(string path)
        {
            // Example: bin\sub\a.dll gives FileName a.dll and DirectoryList [bin, sub]. A leading
            // segment containing a colon, such as a drive, is dropped. A path without backslashes
            // becomes FileName with an empty list.
            if (string.IsNullOrEmpty(path))
                return null;
            // 如果字符串中不包含分隔符，则直接视为文件名称
            if (!path.Contains("\\"))
                return new FileDataInfo { FileName = path };
            // 先使用分隔符分割路径
            string[] paths = path.Split(new[] { '\\' });
            if (paths == null || paths.Length == 0)
                return null;
            // 这时需要将符串数组转换为一个列表
            var list = paths.ToList();
            // 判断第一个字符串是否为盘符分区，有则需要跳过，因为是根目录
            if (list[0].Contains(":")) list.RemoveAt(0);
            // 这时需要判断最后一个文件名中是否包含文件拓展名，有则认为不是文件夹，而是文件
            if (paths[paths.Length - 1].Contains(".") && !Directory.Exists(path))
            {
                // The last segment counts as a file only if it contains a dot and the whole path
                // is not an existing folder; a relative path is checked against the current
                // working directory. A trailing backslash leaves an empty last segment, which
                // stays in DirectoryList.
                int index = list.Count - 1; 
                FileDataInfo fileData = new FileDataInfo();
                fileData.FileName = list[index];
                list.RemoveAt(index); //移除最后一个文件名，剩余的就是文件的父级文件夹名称
                fileData.DirectoryList = list; // 赋值返回
                return fileData;
            }
            return new FileDataInfo { DirectoryList = list };
        }

        /// <summary>
        /// 取得文件的 Md5 值
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ReadMd5(string filePath)
        {
            try
            {
                using (MD5 md5 = MD5.Create())
                {
                    using (FileStream stream = File.OpenRead(filePath))
                    {
                        // Hashes the stream without loading the whole file into memory; the output
                        // format matches FTPManager.GetFTPFileMD5.
                        byte[] hash = md5.ComputeHash(stream);
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < hash.Length; i++)
                        {
                            sb.Append(hash[i].ToString("X2"));
                        }
                        return sb.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("读取 MD5 错误: {0}", ex.Message);
                // Any error, such as a missing or locked file, yields null, and callers store that
                // null as the Md5.
                return null;
            }
        }
    }
}
