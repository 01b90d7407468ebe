/*
 * Output of Matchs.DetectUpdates, read by FileHandle.StartUpdateOperate: local folder paths to
 * create first, then files to download. Both lists start as empty instances.
 */
using System.Collections.Generic;

namespace Starter
{
    class UpdateResultInfo
    {
        /// <summary>
        /// 需要创建的文件夹列表
        /// </summary>
        public List<string> CreateFolderList { get; set; } = new List<string>();
        /// <summary>
        /// 本地需要更新的文件列表
        /// </summary>
        public List<DownloadFileInfo> LocalUpdateFileList { get; set; } = new List<DownloadFileInfo>();
    }
}
