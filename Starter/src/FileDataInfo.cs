/*
 * Holds Tool.GetDirectoriesList's split of a path: the trailing file name, if any, and the folder
 * names above it.
 */
using System.Collections.Generic;

namespace Starter
{
    class FileDataInfo
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 目录列表
        /// </summary>
        public List<string> DirectoryList { get; set; } = new List<string>();
    }
}
