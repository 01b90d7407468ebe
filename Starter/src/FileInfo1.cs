namespace Starter
{
    /// <summary>
    /// 文件信息
    /// </summary>
    public class FileInfo1
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long Size { get; set; }
        /// <summary>
        /// MD5 值
        /// </summary>
        public string Md5 { get; set; }
    }
}
