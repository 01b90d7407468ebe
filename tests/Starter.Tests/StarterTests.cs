using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Starter;
using Xunit;

namespace Starter.Tests
{
    public class StarterTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "starter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Base64(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));

        static void Put(string root, string relative, string text)
        {
            string path = Path.Combine(root, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>Debian's pyftpdlib serving a fresh folder on a free loopback port (user tester, password secret).</summary>
        sealed class FtpServer : IDisposable
        {
            public readonly string Root = NewDir();
            public readonly int Port;
            readonly Process process;

            public FtpServer(params string[] noListFolders)
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ftpserver.py");
                process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                    $"\"{script}\" \"{Root}\" {Port} tester secret {string.Join(" ", noListFolders)}") { UseShellExecute = false });
                for (int i = 0; ; i++)
                {
                    try { using (new TcpClient("127.0.0.1", Port)) return; }
                    catch (SocketException) when (i < 100 && !process.HasExited) { Thread.Sleep(100); }
                }
            }

            public string Url => "ftp://127.0.0.1:" + Port + "/";

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>A program folder holding Starter.exe and its Config files.</summary>
        static string AppFolder(string ftpUrl, string fileBlacklist = "", string directoryBlacklist = "")
        {
            string app = NewDir();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Starter.exe"), Path.Combine(app, "Starter.exe"));
            Put(app, "Config/FTPAccount.config2", "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                $"<add key=\"FtpUrl\" value=\"{ftpUrl}\" /><add key=\"FtpUser\" value=\"tester\" />" +
                $"<add key=\"FtpPassword\" value=\"{Base64("secret")}\" /></appSettings></configuration>");
            Put(app, "Config/LocalFileBlacklist.txt", fileBlacklist);
            Put(app, "Config/LocalDirectoryBlacklist.txt", directoryBlacklist);
            return app;
        }

        /// <summary>Runs Starter.exe until it reports the end of the update, checks its window is still up, and closes it.</summary>
        static string RunStarter(string app)
        {
            var start = new ProcessStartInfo("mono", "Starter.exe")
            {
                WorkingDirectory = app,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["LANG"] = "C.UTF-8";
            using (Process process = Process.Start(start))
            {
                Task<string> end = Task.Run(() =>
                {
                    string line;
                    while ((line = process.StandardOutput.ReadLine()) != null)
                        if (line.StartsWith("更新")) return line;
                    return null;
                });
                bool ended = end.Wait(TimeSpan.FromSeconds(90));
                bool running = !process.HasExited;
                if (running) process.Kill();
                process.WaitForExit();
                Assert.True(ended && running, "Starter.exe did not report the end of the update with its window up");
                return end.Result;
            }
        }

        [Fact]
        public void UpdateBringsTheFolderToTheServerContent()
        {
            using (var server = new FtpServer())
            {
                Put(server.Root, "a.txt", "server a");
                Put(server.Root, "new dir/my new.txt", "server new");
                Put(server.Root, "keep.txt", "server keep");
                Put(server.Root, "Logs/log.txt", "server log");
                string app = AppFolder(Base64("ftp://127.0.0.1:" + server.Port), "keep.txt", "Logs");
                Put(app, "a.txt", "local a");
                Put(app, "keep.txt", "local keep");

                Assert.StartsWith("更新完成", RunStarter(app));
                Assert.Equal("server a", File.ReadAllText(Path.Combine(app, "a.txt")));
                Assert.Equal("server new", File.ReadAllText(Path.Combine(app, "new dir", "my new.txt")));
                Assert.Equal("local keep", File.ReadAllText(Path.Combine(app, "keep.txt")));
                Assert.False(Directory.Exists(Path.Combine(app, "Logs")));
            }
        }

        [Fact]
        public void ConfigValueThatIsNotBase64IsShownNotACrash()
        {
            Assert.StartsWith("更新错误", RunStarter(AppFolder("ftp://not base64")));
        }

        [Fact]
        public void ConfigCheckShowsInTheErrorBox()
        {
            FTPManager.FtpUrl = null;               // as at start, with no Config/FTPAccount.config2 beside the runner
            string errors = null;
            var ui = new Thread(() =>
            {
                var form = new FormStarter();
                var poll = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
                poll.Tick += (s, e) =>
                {
                    if (!form.Controls[0].Text.StartsWith("更新")) return;
                    errors = form.Controls.OfType<TextBox>().Single().Text;
                    form.Close();
                };
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            bool ended = ui.Join(30000);
            FTPManager.ActionReadProgress = null;   // the closed form's log label takes no later progress
            Assert.True(ended, "the update did not end");
            Assert.Equal("请先读取配置文件" + Environment.NewLine, errors);
        }

        [Fact]
        public void BlacklistFilesAreReadAsTrimmedNames()
        {
            string file = Path.Combine(NewDir(), "LocalFileBlacklist.txt");
            File.WriteAllText(file, "  keep.txt \r\n\r\nLogs\n");
            Assert.Equal(new[] { "keep.txt", "Logs" }, Tool.ReadString(file));
            File.WriteAllText(file, " \n");
            Assert.Null(Tool.ReadString(file));
            Assert.Null(Tool.ReadString(file + ".missing"));

            BlacklistManager.Read();
            Assert.Contains("Starter.exe", BlacklistManager.LocalFileBlacklist);
        }

        [Fact]
        public void ServerListingSkipsBlacklistedNamesAndOutlivesFailedReads()
        {
            using (var server = new FtpServer("locked"))
            {
                foreach (string name in new[] { "my file.txt", "keep.txt", "sub/keep.txt", "Logs/log.txt", "locked/hidden.txt", "a/b/deep.txt", "z/last.txt" })
                    Put(server.Root, name, name);
                BlacklistManager.LocalFileBlacklist.Clear();
                BlacklistManager.LocalFileBlacklist.Add("keep.txt");
                BlacklistManager.LocalDirectoryBlacklist.Clear();
                BlacklistManager.LocalDirectoryBlacklist.Add("Logs");
                FTPManager.FtpUrl = server.Url;
                FTPManager.FtpUser = "tester";
                FTPManager.FtpPassword = "secret";

                FTPManager.ReadFile();
                List<string> listed = FTPManager.FtpFileList.Select(f => f.FilePath.Replace(server.Url, "")).ToList();
                Assert.Equal(new[] { "a//b//deep.txt", "my file.txt", "z//last.txt" }, listed.OrderBy(n => n, StringComparer.Ordinal));

                // the root file is read first: its failed read must not leave the later files without an MD5
                Assert.Equal("my file.txt", listed[0]);
                File.Delete(Path.Combine(server.Root, "my file.txt"));
                FTPManager.ReadMd5();
                Assert.Null(FTPManager.FtpFileList[0].Md5);
                // its download fails too, and the failure reaches the caller, which then reports no finished update
                Assert.Throws<WebException>(() => FTPManager.DownloadFtpFile(FTPManager.FtpFileList[0].FilePath, Path.Combine(NewDir(), "my file.txt")));
                foreach (FileInfo1 file in FTPManager.FtpFileList.Skip(1))
                    Assert.Equal(Tool.ReadMd5(Path.Combine(server.Root, file.FilePath.Replace(server.Url, "").Replace("//", "/"))), file.Md5);
            }
        }

        [Fact]
        public void DetectUpdatesSkipsOnlyAnEqualFileInTheSameFolder()
        {
            const string ftp = "ftp://127.0.0.1/";
            var match = new MatchInfo
            {
                FTPUrl = ftp,
                FTPDirectoryList = new List<string> { ftp + "sub//", ftp + "other//" },
                FTPFileList = new List<FileInfo1>
                {
                    new FileInfo1 { FileName = "a.dll", FilePath = ftp + "sub//a.dll", Md5 = "AA" },
                    new FileInfo1 { FileName = "a.dll", FilePath = ftp + "other//a.dll", Md5 = "AA" },
                    new FileInfo1 { FileName = "b.dll", FilePath = ftp + "b.dll", Md5 = "BB" }
                },
                LocalContrastPath = @"C:\App\",
                LocalFilesList = new List<FileInfo1>
                {
                    new FileInfo1 { FileName = "a.dll", FilePath = @"C:\App\sub\a.dll", Md5 = "AA" },
                    new FileInfo1 { FileName = "b.dll", FilePath = @"C:\App\b.dll", Md5 = "B0" }
                },
                LocalDirectorysList = new List<string> { @"C:\App\sub" },
                LocalFileBlacklist = new List<string>(),
                LocalDirectoryBlacklist = new List<string>()
            };

            UpdateResultInfo result = Matchs.DetectUpdates(match);
            Assert.Equal(new[] { @"C:\App\other\" }, result.CreateFolderList);
            Assert.Equal(new[] { @"C:\App\other\a.dll", @"C:\App\b.dll" }, result.LocalUpdateFileList.Select(f => f.SavePath));
        }

        [Fact]
        public void DetectUpdatesIntoAnEmptyFolderSkipsFilesInBlacklistedFolders()
        {
            const string ftp = "ftp://127.0.0.1/";
            var match = new MatchInfo
            {
                FTPUrl = ftp,
                FTPDirectoryList = new List<string>(),
                FTPFileList = new List<FileInfo1>
                {
                    new FileInfo1 { FileName = "log.txt", FilePath = ftp + "Logs//log.txt" },
                    new FileInfo1 { FileName = "a.dll", FilePath = ftp + "a.dll" }
                },
                LocalContrastPath = @"C:\App\",
                LocalFilesList = new List<FileInfo1>(),
                LocalDirectorysList = new List<string>(),
                LocalFileBlacklist = new List<string>(),
                LocalDirectoryBlacklist = new List<string> { "Logs" }
            };

            Assert.Equal(new[] { @"C:\App\a.dll" }, Matchs.DetectUpdates(match).LocalUpdateFileList.Select(f => f.SavePath));
        }
    }
}
