namespace Starter
{
    public class DownloadFileInfo
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 下载路径
        /// </summary>
        public string DownloadUrl { get; set; }
        /// <summary>
        /// 文件大小（单位字节）
        /// </summary>
        public double FileSize { get; set; }
        /// <summary>
        /// 保存的路径
        /// </summary>
        public string SavePath { get; set; }
    }
}
