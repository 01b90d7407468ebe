/*
 * Compares an FTP listing with a local scan, both carried in a MatchInfo, and builds an
 * UpdateResultInfo of local folders to create and files to download. FTP URLs become relative
 * paths by removing FTPUrl and turning // and / into backslashes. Local paths become relative by
 * removing LocalContrastPath. A file is scheduled when no local file has the same name and
 * relative path, or when the MD5 strings differ. Entries whose file name is blacklisted, or whose
 * folder chain contains a blacklisted folder, are skipped. Local entries without an FTP
 * counterpart do not appear in the result.
 */
using System;
using System.Linq;
using System.Windows.Forms.VisualStyles;

namespace Starter
{
    /// <summary>
    /// 对比匹配类
    /// </summary>
    class Matchs
    {
        private Matchs()
        {
        }

        /// <summary>
        /// 开始对比并且检测更新
        /// </summary>
        /// <param name="match">匹配的数据</param>
        /// <returns></returns>
        public static UpdateResultInfo DetectUpdates(MatchInfo match)
        {
            // 1.先判断值是否为空
            if (match == null)
            {
                Console.WriteLine("参数 allFile 为空");
                return null;
            }
            // The lists in match are read without null checks, so MatchInfo must carry list
            // instances, empty or not. A null return here, or from the next two checks, makes
            // FileHandle.StartUpdateOperate return at once.
            if (match.FTPFileList.Count == 0 && match.LocalFilesList.Count == 0)
            {
                Console.WriteLine("没有需要更新的文件");
                return null;
            }
            // 缺少本地对比文件路径
            if (string.IsNullOrEmpty(match.LocalContrastPath))
            {
                Console.WriteLine("匹配的目标路径为空");
                return null;
            }
            if (string.IsNullOrEmpty(match.FTPUrl))
            {
                Console.WriteLine("FTP 地址为空");
                return null;
            }

            // 返回对比结果
            UpdateResultInfo updateResult = new UpdateResultInfo();

            // 2.开始对比，如果是更新目标有 FTP 文件路径过来，如果是检测本地文件有共享的 FTP 文件路径列表过来
            if (match.FTPDirectoryList.Count > 0)
            {
                // 比对本地文件件是否有相同的名称
                if (match.LocalDirectorysList.Count == 0) // 本地目录不存在，则需要创建 FTP 服务器列表有的目录 
                {
                    // With no local folders known, each FTP folder becomes a creation entry unless
                    // a name in its folder chain is on the folder blacklist. StartUpdateOperate
                    // later skips folders that already exist.
                    for (int i = 0; i < match.FTPDirectoryList.Count; i++)
                    {
                        string ftpPath = match.FTPDirectoryList[i];
                        // 先过滤为本地路径
                        string lPath = ftpPath.Replace(match.FTPUrl, "");
                        if (lPath.Contains("//")) lPath = lPath.Replace("//", "\\");
                        if (lPath.Contains("/")) lPath = lPath.Replace("/", "\\");
                        // Example: FTPUrl + bin//x// minus FTPUrl is bin//x//, which becomes
                        // bin\x\ and is then prefixed with LocalContrastPath.
                        lPath = match.LocalContrastPath + lPath;
                        // 文件夹包含了父级文件夹黑名单情况
                        var dirList = Tool.GetDirectoriesList(lPath);
                        // 跳过父级目录列表中包含黑名单目录的情况
                        if (match.LocalDirectoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                        {
                            continue;
                        }
                        else
                        {
                            updateResult.CreateFolderList.Add(lPath);
                        }
                    }
                }
                else // 本地目录存在时，需要比较有哪些目录是本地没有的。
                {
                    for (int i = 0; i < match.FTPDirectoryList.Count; i++)
                    {
                        string ftpPath = match.FTPDirectoryList[i];
                        // 先过滤为本地路径，并判断是否存在，如果不存在则需要创建目录
                        string lPath = ftpPath.Replace(match.FTPUrl, "");
                        if (lPath.Contains("//")) lPath = lPath.Replace("//", "\\");
                        if (lPath.Contains("/")) lPath = lPath.Replace("/", "\\");

                        if (match.LocalDirectorysList.Count > 0)
                        {
                            bool isFound = false;
                            // 匹配对比处理
                            foreach (string s in match.LocalDirectorysList)
                            {
                                // A local folder path may lack the trailing backslash that the
                                // FTP-derived form has, so one is appended. For example,
                                // LocalContrastPath + bin becomes bin\ and equals the FTP-derived
                                // bin\.
                                string localCompname = s.Replace(match.LocalContrastPath, "");
                                if (!localCompname.EndsWith("\\")) localCompname += "\\";

                                // The comparison is an exact, case-sensitive string match.
                                if (lPath == localCompname)
                                {
                                    isFound = true;
                                    break;
                                }
                            }

                            // 如果没找到表示需要新建目录，如果找到则目录已经存在
                            if (!isFound)
                            {
                                // 文件夹包含了父级文件夹黑名单情况
                                var dirList = Tool.GetDirectoriesList(lPath);
                                // 跳过父级目录列表中包含黑名单目录的情况
                                if (match.LocalDirectoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                                {
                                    continue;
                                }
                                else
                                {
                                    // 表示 FTP 中相同的目录，在本地未找到需要创建的目录，则使用对比匹配文件路径合并
                                    lPath = match.LocalContrastPath + lPath;
                                    // LocalContrastPath is prefixed only after the search, because
                                    // lPath had to stay relative to compare with localCompname.
                                    updateResult.CreateFolderList.Add(lPath);
                                }
                            }
                        }
                        else
                        {
                            // 文件夹包含了父级文件夹黑名单情况
                            var dirList = Tool.GetDirectoriesList(lPath);
                            // 跳过父级目录列表中包含黑名单目录的情况
                            if (match.LocalDirectoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                            {
                                continue;
                            }
                            else
                            {
                                lPath = match.LocalContrastPath + lPath;
                                updateResult.CreateFolderList.Add(lPath);
                            }
                        }
                    }
                }
            }

            if (match.FTPFileList.Count > 0)
            {
                // 比对本地文件件是否有相同的名称
                if (match.LocalFilesList.Count == 0)
                {
                    // With no local files known, each FTP file that passes the blacklist checks is
                    // scheduled for download.
                    foreach (var ftpFile in match.FTPFileList)
                    {
                        string localCheckName = ftpFile.FilePath.Replace(match.FTPUrl, "");
                        if (localCheckName.Contains("//")) localCheckName = localCheckName.Replace("//", "\\");
                        if (localCheckName.Contains("/")) localCheckName = localCheckName.Replace("/", "\\");
                        // 文件夹包含了父级文件夹黑名单情况
                        var dirList = Tool.GetDirectoriesList(localCheckName);
                        // A top-level file such as a.dll has no backslash, so GetDirectoriesList
                        // gives FileName a.dll and an empty folder chain; for bin\a.dll it gives
                        // a.dll and the chain [bin].
                        if (match.LocalFileBlacklist.Any(p => p == dirList.FileName))
                        {
                            continue;
                        }
                        // 跳过父级目录列表中包含黑名单目录的情况
                        if (match.LocalDirectoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                        {
                            continue;
                        }
                        DownloadFileInfo downFile = new DownloadFileInfo();
                        downFile.FileName = ftpFile.FileName;
                        downFile.DownloadUrl = ftpFile.FilePath;
                        downFile.FileSize = ftpFile.Size;
                        // The save path is LocalContrastPath plus the relative path, e.g.
                        // bin\a.dll under the target folder.
                        downFile.SavePath = match.LocalContrastPath + localCheckName;
                        updateResult.LocalUpdateFileList.Add(downFile);
                    }
                }
                else
                {
                    // 比对是否存在差异
                    foreach (var ftpFile in match.FTPFileList)
                    {
                        // 获取对比本地的文件路径
                        string localCheckName = ftpFile.FilePath.Replace(match.FTPUrl, "");
                        if (localCheckName.Contains("//")) localCheckName = localCheckName.Replace("//", "\\");
                        if (localCheckName.Contains("/")) localCheckName = localCheckName.Replace("/", "\\");

                        // 找寻本地中是否存在时，首先要先根据文件名查找到相同的文件，以可能重复的文件名 
                        var compLiist = match.LocalFilesList.Where(p => p.FileName == ftpFile.FileName).ToList();
                        // Candidates are first narrowed by file name, since the same name can
                        // occur in several folders; the relative path then picks the one at the
                        // same location.
                        if (compLiist != null && compLiist.Count > 0)
                        {
                            // A found file with an equal MD5 string is skipped as unchanged. An
                            // FTP entry whose hash was never read is null and differs from a
                            // computed local hash, so that file is scheduled again. Two null
                            // hashes count as equal.
                            bool isFound = false;
                            FileInfo1 compFileInfo = null;
                            // 在已查找相同文件名中，遍历查找对应的文件路径是否存在
                            foreach (var fInfo in compLiist)
                            {
                                // Removing LocalContrastPath from the absolute local path gives
                                // the same relative form as localCheckName, e.g. bin\a.dll.
                                string compFilePath = fInfo.FilePath.Replace(match.LocalContrastPath, "");
                                if (compFilePath == localCheckName)
                                {
                                    isFound = true;
                                    compFileInfo = fInfo;
                                    break;
                                }
                            }
                            // 如果找到，则需要对比其中的 MD5 判断是否内容一致
                            if (isFound)
                            {
                                // 如果 MD5 一样，则表示文件没有变化，继续对比下个文件
                                if (ftpFile.Md5 == compFileInfo.Md5) continue;
                            }
                        }
                        // 文件夹包含了父级文件夹黑名单情况
                        var dirList = Tool.GetDirectoriesList(localCheckName);
                        // The blacklist checks run after the MD5 comparison, so they only decide
                        // about files that are new or changed.
                        if (match.LocalFileBlacklist.Any(p => p == dirList.FileName))
                        {
                            continue;
                        }
                        // 跳过父级目录列表中包含黑名单目录的情况
                        else if (match.LocalDirectoryBlacklist.Any(p1 => dirList.DirectoryList.Any(p2 => p2 == p1)))
                        {
                            continue;
                        }
                        else
                        {
                            // 文件不存在或内容有变化，都需要下载
                            DownloadFileInfo downFile = new DownloadFileInfo();
                            downFile.FileName = ftpFile.FileName;
                            downFile.DownloadUrl = ftpFile.FilePath;
                            downFile.FileSize = ftpFile.Size;
                            downFile.SavePath = match.LocalContrastPath + localCheckName;
                            updateResult.LocalUpdateFileList.Add(downFile);
                        }
                    }
                }
            }

            // The result can hold two empty lists, which StartUpdateOperate reports as nothing to
            // update.
            return updateResult;
        }
    }
}
