using System.Collections.Generic;

namespace Starter
{
    /// <summary>
    /// 对比匹配数据
    /// </summary>
    class MatchInfo
    {
        /// <summary>
        /// FTP 请求地址
        /// </summary>
        public string FTPUrl { get; set; }
        // FTP数据

        // FTP目录列表
        public List<string> FTPDirectoryList { get; set; }
        // FTP文件列表
        public List<FileInfo1> FTPFileList { get; set; }

        // 本地数据
        // 要共享对比的本地文件路径
        public string LocalContrastPath { get; set; }

        // 本地文件列表
        public List<FileInfo1> LocalFilesList { get; set; }
        // 本地文件夹列表
        public List<string> LocalDirectorysList { get; set; }

        // 黑名单数据
        /// <summary>
        /// 本地文件黑名单列表
        /// </summary>
        public List<string> LocalFileBlacklist { get; set; }

        /// <summary>
        /// 本地文件夹黑名单列表
        /// </summary>
        public List<string> LocalDirectoryBlacklist { get; set; }
    }
}
