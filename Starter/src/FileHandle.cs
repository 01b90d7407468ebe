/*
 * Applies an UpdateResultInfo from Matchs.DetectUpdates. It first creates each listed local folder
 * that does not yet exist, then downloads each listed file from FTP to its save path in list
 * order. A null argument or two empty lists only print a console message.
 */
using System;

namespace Starter
{
    class FileHandle
    {
        private FileHandle()
        {
        }

        /// <summary>
        /// 开始更新操作
        /// </summary>
        /// <param name="updateResult"></param>
        public static void StartUpdateOperate(UpdateResultInfo updateResult)
        {
            if (updateResult == null)
            {
                Console.WriteLine("参数 updateResult 为空");
                return;
            }
            if (updateResult.CreateFolderList.Count == 0 && updateResult.LocalUpdateFileList.Count == 0)
            {
                Console.WriteLine("没有需要更新的文件");
                return;
            }
            // 1.先创建需要更新的文件夹
            if (updateResult.CreateFolderList.Count > 0)
            {
                // Folders come first because DownloadFtpFile opens its target with
                // FileMode.Create, which fails when the parent folder is missing.
                for (int i = 0; i < updateResult.CreateFolderList.Count; i++)
                {
                    string path = updateResult.CreateFolderList[i];
                    if (!System.IO.Directory.Exists(path))
                    {
                        // 创建文件夹
                        System.IO.Directory.CreateDirectory(path);
                        Console.WriteLine("创建文件夹：{0}", path);
                    }
                }
            }
            // 2.更新文件
            if (updateResult.LocalUpdateFileList.Count > 0)
            {
                // DownloadFtpFile rethrows on failure, so one failed file stops this loop and the
                // exception leaves the method.
                for (int i = 0; i < updateResult.LocalUpdateFileList.Count; i++)
                {
                    var downFileInfo = updateResult.LocalUpdateFileList[i];
                    //下载文件
                    FTPManager.DownloadFtpFile(downFileInfo.DownloadUrl, downFileInfo.SavePath, downFileInfo.FileSize);
                }
            }
        }
    }
}
