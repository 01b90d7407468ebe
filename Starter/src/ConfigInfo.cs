/*
 * Pairs a list of FileInfo1 records with a list of folder path strings, the shapes ReadFileManager
 * fills.
 */
using System.Collections.Generic;
namespace Starter
{
    class ConfigInfo
    {
        /// <summary>
        /// 本地文件列表
        /// </summary>
        public List<FileInfo1> LocalFilesList { get; set; }
        /// <summary>
        /// 本地文件夹列表
        /// </summary>
        public List<string> LocalDirectorysList { get; set; }
    }
}
