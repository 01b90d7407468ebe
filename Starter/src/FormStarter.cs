using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Starter
{
    /// <summary>
    /// 更新窗体：在后台线程按顺序读取黑名单、配置、本地文件、FTP 文件和 MD5，对比后下载更新
    /// </summary>
    public class FormStarter : Form
    {
        private Label label_Status;
        private ProgressBar progressBar_Download;
        private Label label_Log;
        private TextBox textBox_Error;
        private LogShow logShow;

        public FormStarter()
        {
            InitializeComponent();
            logShow = new LogShow { Label_Log = label_Log };
            FTPManager.ActionTipError = ShowError;
            FTPManager.ActionReadProgress = msg => logShow.Show(msg);
            FTPManager.ActionDownloadProgress = (fileName, max, value, percent) => Ui(() =>
            {
                label_Status.Text = string.Format("正在下载：{0}  {1} / {2}", fileName, Tool.GetSize(value), Tool.GetSize(max));
                progressBar_Download.Value = Math.Max(0, Math.Min(100, percent));
            });
        }

        private void InitializeComponent()
        {
            this.label_Status = new Label();
            this.progressBar_Download = new ProgressBar();
            this.label_Log = new Label();
            this.textBox_Error = new TextBox();
            this.SuspendLayout();
            this.label_Status.Location = new Point(12, 12);
            this.label_Status.Size = new Size(460, 20);
            this.label_Status.Text = "正在检查更新";
            this.progressBar_Download.Location = new Point(12, 36);
            this.progressBar_Download.Size = new Size(460, 20);
            this.label_Log.Location = new Point(12, 62);
            this.label_Log.Size = new Size(460, 20);
            this.textBox_Error.Location = new Point(12, 88);
            this.textBox_Error.Multiline = true;
            this.textBox_Error.ReadOnly = true;
            this.textBox_Error.ScrollBars = ScrollBars.Vertical;
            this.textBox_Error.Size = new Size(460, 80);
            this.ClientSize = new Size(484, 180);
            this.Controls.AddRange(new Control[] { this.label_Status, this.progressBar_Download, this.label_Log, this.textBox_Error });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Starter";
            this.ResumeLayout(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            new Thread(RunUpdate) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 更新流程，错误显示在窗体上
        /// </summary>
        private void RunUpdate()
        {
            try
            {
                BlacklistManager.Read();
                ConfigManager.Read();
                ReadFileManager.Read();
                FTPManager.ReadFile();
                FTPManager.ReadMd5();
                MatchInfo match = new MatchInfo
                {
                    FTPUrl = FTPManager.FtpUrl,
                    FTPDirectoryList = FTPManager.FtpDirectoryList,
                    FTPFileList = FTPManager.FtpFileList,
                    LocalContrastPath = ReadFileManager.UpdatedFolderPath,
                    LocalFilesList = ReadFileManager.LocalFilesList,
                    LocalDirectorysList = ReadFileManager.LocalDirectorysList,
                    LocalFileBlacklist = BlacklistManager.LocalFileBlacklist,
                    LocalDirectoryBlacklist = BlacklistManager.LocalDirectoryBlacklist
                };
                UpdateResultInfo result = Matchs.DetectUpdates(match);
                FileHandle.StartUpdateOperate(result);
                int count = result == null ? 0 : result.LocalUpdateFileList.Count;
                string msg = "更新完成，下载文件数：" + count;
                Ui(() => label_Status.Text = msg);
                Console.WriteLine(msg);
            }
            catch (Exception ex)
            {
                string errmsg = "更新错误：" + ex.Message;
                ShowError(errmsg);
                Console.WriteLine(errmsg);
            }
        }

        private void ShowError(string message)
        {
            Ui(() => textBox_Error.AppendText(message + Environment.NewLine));
        }

        // 窗体已关闭时不再更新界面
        private void Ui(Action action)
        {
            try
            {
                if (!IsDisposed) Invoke(action);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }
    }
}
