/*
 * Builds a snapshot of the local install. Read clears both lists, takes the startup folder with a
 * trailing backslash as UpdatedFolderPath, and walks it depth-first. It records each file's name,
 * absolute path, size and MD5, and each folder's absolute path. Blacklisted file names and
 * anything under a blacklisted folder name are left out, so BlacklistManager.Read has to run
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Starter
{
    /// <summary>
    /// 读取文件管理类
    /// </summary>
    class ReadFileManager
    {
        /// <summary>
        /// 当前更新文件夹路径
        /// </summary>
        public static string UpdatedFolderPath { get; private set; }

        /// <summary>
        /// 本地文件列表
        /// </summary>
        public static List<FileInfo1> LocalFilesList { get; private set; } = new List<FileInfo1>();

        /// <summary>
        /// 本地文件夹列表
        /// </summary>
        public static List<string> LocalDirectorysList { get; private set; } = new List<string>();

        private ReadFileManager()
        {
        }

        /// <summary>
        /// 读取所有文件
        /// </summary>
        public static void Read()
        {
            // 清理列表数量
            LocalFilesList.Clear();
            // Clearing makes Read repeatable; without it a second call would append every entry
            // again.
            LocalDirectorysList.Clear();

            // 读取当前应用程序所在的文件夹路径作为更新目录宿主
            UpdatedFolderPath = Application.StartupPath + "\\";

            // 递归方式读取当前更新文件夹下的所有文件夹、文件
            ScanDirectoryRecursive(UpdatedFolderPath);
        }

        /// <summary>
        /// 递归读取指定文件夹下所有的文件和文件夹，但跳过黑名单中的文件和文件夹
        /// </summary>
        /// <param name="currentPath">当前更新文件夹下的路径</param>
        private static void ScanDirectoryRecursive(string currentPath)
        {
            // Within a folder, files are handled before subfolders. An UnauthorizedAccessException
            // abandons the rest of the current folder only; other exceptions propagate to the
            // caller.
            try
            {
                // 读取文件
                foreach (var file in Directory.GetFiles(currentPath))
                {
                    FileInfo fInfo = new FileInfo(file);
                    // 使用黑名单
                    var fileBlacklist = BlacklistManager.LocalFileBlacklist;
                    if (fileBlacklist.Contains(fInfo.Name))
                    {
                        continue; // 跳过黑名单中的文件
                    }

                    //// 文件夹包含了父级文件夹黑名单情况
                    var dirList = Tool.GetDirectoriesList(fInfo.FullName);
                    // GetDirectoriesList on an absolute path returns each folder name from the
                    // drive root down. A blacklist entry equal to any of them, including folders
                    // above UpdatedFolderPath, therefore excludes the file.
                    var directoryBlacklist = BlacklistManager.LocalDirectoryBlacklist;
                    // 跳过父级目录列表中包含黑名单目录的情况
                    if (directoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                    {
                        continue;
                    }
                    FileInfo1 fileInfo = new FileInfo1();
                    fileInfo.FileName = fInfo.Name;
                    fileInfo.FilePath = fInfo.FullName; // 绝对路径
                    fileInfo.Size = fInfo.Length;
                    // Hashing reads each file in full; when Tool.ReadMd5 fails it returns null,
                    // which is stored as the Md5.
                    fileInfo.Md5 = Tool.ReadMd5(fInfo.FullName);

                    LocalFilesList.Add(fileInfo);
                }
                // 读取文件夹
                foreach (var directory in Directory.GetDirectories(currentPath))
                {
                    // 文件夹包含了父级文件夹黑名单情况
                    var dirList = Tool.GetDirectoriesList(directory);
                    // For a folder path, the last segment stays in the chain, so the folder's own
                    // name is checked too; a rejected folder is not descended into.
                    var directoryBlacklist = BlacklistManager.LocalDirectoryBlacklist;
                    // 跳过父级目录列表中包含黑名单目录的情况
                    if (directoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                    {
                        continue;
                    }
                    LocalDirectorysList.Add(directory);

                    // 递归扫描子文件夹
                    ScanDirectoryRecursive(directory);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // 处理无权访问的文件夹
                Console.WriteLine("无法访问文件夹: " + currentPath + ". 错误: " + ex.Message);
            }
        }
    }
}
