/*
 * Loads the folder and file name blacklists from two text files in the startup folder's Config
 * directory into static lists. FTPManager.GetFTPFileList and ReadFileManager read these lists
 * while listing, so Read has to run before either scan. A list is replaced only when its file
 * yields at least one non-blank line. Afterwards the file list also holds the starter's own
 * executable, config and symbol file, so they are left out of both listings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Starter
{
    /// <summary>
    /// 黑名单文件、文件夹管理
    /// </summary>
    class BlacklistManager
    {
        /// <summary>
        /// 本地文件黑名单列表
        /// </summary>
        public static List<string> LocalFileBlacklist { get; private set; } = new List<string>();

        /// <summary>
        /// 本地文件夹黑名单列表
        /// </summary>
        public static List<string> LocalDirectoryBlacklist { get; private set; } = new List<string>();

        private BlacklistManager()
        {
        }

        /// <summary>
        /// 读取配置文件中的黑名单文件、文件夹配置
        /// </summary>
        public static void Read()
        {
            // ----------------------------本地文件夹黑名单处理----------------------------
            string dirBlacklistPath = Application.StartupPath + "\\" + "Config\\LocalDirectoryBlacklist.txt";
            List<string> dirBlacklist=Tool.ReadString(dirBlacklistPath);
            // Tool.ReadString returns null for a missing or blank-only file, so such a file leaves
            // the current list in place.
            if(dirBlacklist!=null && dirBlacklist.Count>0)
            LocalDirectoryBlacklist = dirBlacklist;

            // ----------------------------本地文件黑名单处理----------------------------
            string fileBlacklistPath = Application.StartupPath + "\\" + "Config\\LocalFileBlacklist.txt";
            List<string> fileBlacklist = Tool.ReadString(fileBlacklistPath);
            if (fileBlacklist != null && fileBlacklist.Count > 0) LocalFileBlacklist = fileBlacklist;

            // ----------------------------额外处理----------------------------
            string[] extraFiles = { "Starter.exe", "Starter.exe.config", "Starter.pdb" };
            foreach (var file in extraFiles)
            {
                // Contains keeps a repeated Read from adding these names twice.
                if (!LocalFileBlacklist.Contains(file))
                    LocalFileBlacklist.Add(file);
            }
        }
    }
}
