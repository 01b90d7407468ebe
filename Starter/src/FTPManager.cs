/*
 * Talks to one FTP server with FtpWebRequest, using the static FtpUrl, FtpUser and FtpPassword.
 * ReadFile clears the shared lists and walks the server tree from FtpUrl. It parses DOS-style and
 * Unix-style listing lines into FtpFileList (name, full URL, size) and FtpDirectoryList, and skips
 * names on BlacklistManager's lists. ReadMd5 has to follow ReadFile: it downloads each listed file
 * and stores its hash for Matchs to compare with local hashes. Errors go to ActionTipError and the
 * console, and progress goes to ActionReadProgress and ActionDownloadProgress when they are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Starter
{
    class FTPManager
    {
        // FTP服务器的地址
        public static string FtpUrl { get; set; }
        // FTP服务器的用户名
        public static string FtpUser { get; set; }
        // FTP服务器的密码
        public static string FtpPassword { get; set; }

        // FTP目录列表
        public static List<string> FtpDirectoryList { get; set; } = new List<string>();
        // FTP文件列表
        public static List<FileInfo1> FtpFileList { get; set; } = new List<FileInfo1>();

        // 目录列表临时存储
        static Queue<string> DirectoryListTemporary { get; set; } = new Queue<string>();

        // 记录报错
        public static Action<string> ActionTipError { get; set; }
        // 读取进度
        public static Action<string> ActionReadProgress { get; set; }
        // 下载进度
        public static Action<string, double, double, int> ActionDownloadProgress { get; set; }

        /// <summary>
        /// 开始读取 FTP 文件（只包含文件名和大小）
        /// </summary>
        public static void ReadFile()
        {
            if (string.IsNullOrEmpty(FtpUrl))
            {
                ActionTipError?.Invoke("请先读取配置文件");
                Console.WriteLine("请先读取配置文件");
                return;
            }
            // Listing is refused when FtpUrl equals this loopback address, which the message
            // treats as the link not yet set. Because ConfigManager appends the slash, a
            // configured address without it also matches.
            if (FtpUrl == "ftp://127.0.0.1/")
            {
                ActionTipError?.Invoke("请先设置 FTP 链接、账号和密码");
                Console.WriteLine("请先设置 FTP 链接、账号和密码");
                return;
            }
            // All three collections are cleared so a repeated ReadFile starts from an empty result
            // instead of appending to the previous listing.
            FtpFileList.Clear();
            FtpDirectoryList.Clear();
            DirectoryListTemporary.Clear();

            Console.WriteLine("开始读取 FTP 文件");
            GetFTPFileList(FtpUrl);
            Console.WriteLine("读取 FTP 文件完成");
        }

        /// <summary>
        /// 开始读取 Md5值
        /// </summary>
        public static void ReadMd5()
        {
            // 列表为空
            if (FtpFileList.Count == 0) return;
            Console.WriteLine("开始读取 MD5 值，根据网络环境，这可能会比较慢");
            GetFTPFileMD5();
            Console.WriteLine("读取 MD5 完成");
        }

        /// <summary>
        /// 递归获取FTP服务器上的所有文件和文件夹列表
        /// </summary>
        /// <param name="url"></param>
        public static void GetFTPFileList(string url)
        {
            // Each call lists one directory and queues its subfolders. After the listing, even a
            // failed one, it dequeues the next pending folder and calls itself. Folders are
            // therefore visited breadth-first, and the call depth grows with the total number of
            // folders.
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                request.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                request.KeepAlive = true; // 设置持久连接

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            // 遍历返回的目录、文件
                            while (!reader.EndOfStream)
                            {
                                // Two layouts are parsed. DOS lines start with a digit and have at
                                // least 4 tokens; the third token is either <DIR> or the size.
                                // Unix lines have at least 9 tokens, with the permission string
                                // first and the size fifth. Lines matching neither, such as a
                                // short header line, are ignored.
                                string line = reader.ReadLine();
                                // 将返回结果按下面的空格进行分割
                                string[] tokens = line?.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                // 解析分割回来的 FTP 目录、文件结果
                                if (tokens.Length >= 4 && char.IsDigit(line[0])) // DOS 格式
                                {
                                    if (tokens[2].Contains("<DIR>")) // 目录
                                    {
                                        // The folder name is everything after the last <DIR>
                                        // marker, trimmed, so names containing spaces stay whole.
                                        string folderName = line.Substring(line.LastIndexOf("<DIR>") + 5).Trim();
                                        // 使用黑名单
                                        var directoryBlacklist = BlacklistManager.LocalDirectoryBlacklist;
                                        // Blacklist matching is exact and case-sensitive on this
                                        // single name. A blacklisted folder is neither recorded
                                        // nor queued, so nothing beneath it is listed.
                                        if (directoryBlacklist.Contains(folderName))
                                        {
                                            continue; // 跳过黑名单中的目录
                                        }

                                        // Child URLs end in a double slash, e.g. FtpUrl + bin//,
                                        // and files inside get FtpUrl + bin//a.dll. Matchs relies
                                        // on this when it turns // and / into backslashes to get
                                        // the local relative path bin\.
                                        string ftpfolderPath = url + folderName + "//";
                                        FtpDirectoryList.Add(ftpfolderPath);
                                        // 储存需要读取的目录列表文件路径
                                        DirectoryListTemporary.Enqueue(ftpfolderPath);
                                    }
                                    else // 文件
                                    {
                                        // Name(line, 3) splits off the first three fields (the two
                                        // date and time fields and the size) and returns the
                                        // remainder, so a name such as my file.txt keeps its inner
                                        // space.
                                        string fileName = Name(line, 3);
                                        // 使用黑名单
                                        var fileBlacklist = BlacklistManager.LocalFileBlacklist;
                                        if (fileBlacklist.Contains(fileName))
                                        {
                                            continue; // 跳过黑名单中的文件
                                        }

                                        string ftpfilePath = url + fileName;
                                        Console.WriteLine("正在读取：{0}", ftpfilePath);
                                        // 记录文件信息
                                        long.TryParse(tokens[2], out long size);
                                        // size comes from tokens[2], the DOS size column, and is 0
                                        // when TryParse fails.
                                        FileInfo1 fileInfo = new FileInfo1();
                                        fileInfo.FileName = fileName;
                                        fileInfo.FilePath = ftpfilePath;
                                        fileInfo.Size = size;
                                        FtpFileList.Add(fileInfo);
                                        ActionReadProgress?.Invoke("正在读取：" + fileName);
                                    }
                                }
                                else if (tokens.Length >= 9)
                                {
                                    // In the Unix layout, a leading d in the permission string
                                    // marks a folder and - marks a regular file; other entry
                                    // types, such as links, are skipped. Name(line, 8) returns the
                                    // text after the first eight fields.
                                    string code = tokens[0];
                                    if (code.StartsWith("d")) // 目录
                                    {
                                        string folderName = Name(line, 8);
                                        // 使用黑名单
                                        var directoryBlacklist = BlacklistManager.LocalDirectoryBlacklist;
                                        if (directoryBlacklist.Contains(folderName))
                                        {
                                            continue; // 跳过黑名单中的目录
                                        }

                                        string ftpfolderPath = url + folderName + "//";
                                        FtpDirectoryList.Add(ftpfolderPath);
                                        // 储存需要读取的目录列表文件路径
                                        DirectoryListTemporary.Enqueue(ftpfolderPath);
                                    }
                                    else if (code.StartsWith("-")) // 文件
                                    {
                                        string fileName = Name(line, 8);
                                        // 使用黑名单
                                        var fileBlacklist = BlacklistManager.LocalFileBlacklist;
                                        if (fileBlacklist.Contains(fileName))
                                        {
                                            continue; // 跳过黑名单中的文件
                                        }

                                        string ftpfilePath = url + fileName;
                                        Console.WriteLine("正在读取：{0}", ftpfilePath);
                                        // 记录文件信息
                                        long.TryParse(tokens[4], out long size);
                                        // size comes from the fifth Unix field, tokens[4], and is
                                        // 0 when it does not parse.
                                        FileInfo1 fileInfo = new FileInfo1();
                                        fileInfo.FileName = fileName;
                                        fileInfo.FilePath = ftpfilePath;
                                        fileInfo.Size = size;
                                        FtpFileList.Add(fileInfo);
                                        ActionReadProgress?.Invoke("正在读取：" + fileName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed listing of one folder is reported but does not stop the walk; entries
                // read before the failure stay in the lists.
                string errmsg = "读取 FTP 文件列表错误：" + ex.Message;
                ActionTipError?.Invoke(errmsg);
                Console.WriteLine(errmsg);
            }
            // 如果有目录列表则进行递归读取
            if (DirectoryListTemporary.Count > 0) GetFTPFileList(DirectoryListTemporary.Dequeue());
        }

        /// <summary>
        /// 取得文件的 Md5 值
        /// </summary>
        public static void GetFTPFileMD5()
        {
            // The loop runs by index because each hash is written back into the FileInfo1 held in
            // FtpFileList. A failing file is reported and keeps its earlier Md5, which is null
            // after a fresh ReadFile, and the loop goes on.
            for (int i = 0; i < FtpFileList.Count; i++)
            {
                try
                {
                    string ftpFilePath = FtpFileList[i].FilePath;
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFilePath);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                    request.KeepAlive = true; // 设置持久连接

                    Console.WriteLine("开始读取MD5：{0}", ftpFilePath);
                    ActionReadProgress?.Invoke("开始读取MD5：" + FtpFileList[i].FileName);
                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    {
                        using (Stream responseStream = response.GetResponseStream())
                        {
                            // The whole file is buffered in memory before hashing, so memory use
                            // grows with the size of the file being hashed.
                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                responseStream.CopyTo(memoryStream);
                                byte[] fileBytes = memoryStream.ToArray();

                                using (MD5 md5 = MD5.Create())
                                {
                                    byte[] hash = md5.ComputeHash(fileBytes);
                                    StringBuilder sb = new StringBuilder();
                                    // Each of the 16 hash bytes becomes two uppercase hex digits.
                                    // The resulting 32-character string has the same format as
                                    // Tool.ReadMd5, so the two compare directly as strings.
                                    for (int j = 0; j < hash.Length; j++)
                                    {
                                        sb.Append(hash[j].ToString("X2"));
                                    }
                                    FtpFileList[i].Md5 = sb.ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string errmsg = "获取MD5错误：" + ex.Message;
                    ActionTipError?.Invoke(errmsg);
                    Console.WriteLine(errmsg);
                }
            }
        }

        // 列表行中前 fields 个字段之后的名称（名称可含空格）
        static string Name(string line, int fields) => line.Split(new[] { ' ', '\t' }, fields + 1, StringSplitOptions.RemoveEmptyEntries)[fields];

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="ftpFilePath">ftp文件路径</param>
        /// <param name="savePath">保存路径</param>
        /// <param name="fileSize">文件大小</param>
        public static void DownloadFtpFile(string ftpFilePath, string savePath, double fileSize = 0)
        {
            // Streams the remote file to savePath in 10 KB chunks. After each chunk, it reports
            // the file name, the expected total, the bytes so far and an integer percentage
            // through ActionDownloadProgress.
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpFilePath);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                request.KeepAlive = true; // 设置持久连接

                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (Stream ftpStream = response.GetResponseStream())
                    {
                        // FileMode.Create truncates an existing file at savePath and needs its
                        // folder to exist, which is why FileHandle creates folders before
                        // downloading.
                        using (FileStream fileStream = new FileStream(savePath, FileMode.Create))
                        {
                            string fileName = Path.GetFileName(savePath);
                            double progressMaximum = fileSize;
                            double progressValue = 0;
                            float progressPer = 0;
                            byte[] buffer = new byte[1024*10];
                            int bytesRead = ftpStream.Read(buffer, 0, buffer.Length);

                            while (bytesRead > 0)
                            {
                                //进度计算
                                progressValue += (double)bytesRead;
                                fileStream.Write(buffer, 0, bytesRead);
                                bytesRead = ftpStream.Read(buffer, 0, buffer.Length);
                                //百分比计算
                                progressPer =(float) progressValue / (float) progressMaximum * 100;
                                // The percentage is progressValue / fileSize * 100 computed in
                                // float; e.g. 20480 of 40960 bytes gives 50.
                                ActionDownloadProgress?.Invoke(fileName, progressMaximum, progressValue,(int)progressPer);
                            }
                            Console.WriteLine("下载完成，文件名：{0}", fileStream.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string errmsg = "下载文件错误：" + ex.Message;
                ActionTipError?.Invoke(errmsg);
                Console.WriteLine(errmsg);
                // The exception is rethrown after reporting, so a failed download ends the
                // caller's loop; whatever was already written stays in the file at savePath.
                throw;
            }
        }

        /// <summary>
        /// 获取FTP服务器上的文件内容，并返回文本类型
        /// </summary>
        /// <param name="url">要获取的文件路径</param>
        /// <returns></returns>
        public static string ReadFileContent(string url)
        {
            // Returns the whole remote file as text, decoded by StreamReader's default UTF-8
            // handling. Returns null after any error, which goes only to the console and not to
            // ActionTipError.
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
                request.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.KeepAlive = true;
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }
}
