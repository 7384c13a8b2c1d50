using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComImgProc;
using ImageBatch.Tasks;

namespace ImageBatch
{
    /// <summary>
    /// 主窗口：图片列表、任务列表、批量处理和免加载处理
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 试用版最多处理的图片数
        /// </summary>
        public const int TrialMaxCount = 10;

        /// <summary>
        /// 最近一次选择的存放目录
        /// </summary>
        public static string lastExportDir = "";

        /// <summary>
        /// 图片列表中选中的图片，任务对话框在它上面预览
        /// </summary>
        public static Image CurrentImage { get; set; }

        /// <summary>
        /// Kept in the same order as the lvImages rows. Each row's Tag holds its entry here.
        /// </summary>
        private List<ImageFile> imgList = new List<ImageFile>();

        /// <summary>
        /// Index i here matches lbTasks item i. AddTask and btDeleteTask_Click change both
        /// together, and lbTasks_DoubleClick relies on it.
        /// </summary>
        private List<Task> taskList = new List<Task>();

        private ImageBatchProcess imgProc = new ImageBatchProcess();

        private ImageBatchClient client = new ImageBatchClient();

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择多个图片文件，取消时返回null
        /// </summary>
        public static string[] OpenFileName()
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Multiselect = true;
            openFile.Filter = Constants.FileFilters;
            openFile.FilterIndex = Constants.DefaultFilterIndex;
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                return openFile.FileNames;
            }
            return null;
        }

        /// <summary>
        /// 选择目录，取消时返回null
        /// </summary>
        public static string OpenDir()
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                return fbd.SelectedPath;
            }
            return null;
        }

        /// <summary>
        /// 选择存放目录并记为lastExportDir，取消时返回null
        /// </summary>
        public static string SaveDir()
        {
            string dir = OpenDir();
            if (dir != null)
            {
                // A cancelled choice keeps the previous lastExportDir.
                lastExportDir = dir;
            }
            return dir;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // imgProc 和 client 的事件都在工作线程上触发，处理函数转到界面线程执行
                imgProc.Started += new EventHandler<CountEventArgs>(imgProc_Started);
                imgProc.ProgressUpdated += new EventHandler<ProcessEventArgs>(imgProc_ProgressUpdated);
                imgProc.HowToProcess += new EventHandler<HowToProcessEventArgs>(imgProc_HowToProcess);
                imgProc.Stoped += new EventHandler(imgProc_Stoped);

                client.UpgradeEvent += new EventHandler<UpgradeEventArgs>(client_UpgradeEvent);
                // Started after the handler is attached, so an upgrade notice that arrives at once
                // still reaches ShowUpgrade.
                client.Start();
            }
            catch (Exception)
            {
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // After the form is gone, the handlers' Invoke calls on it would throw and be
                // silently caught.
                imgProc.Stop();
                client.Stop();
            }
            catch (Exception)
            {
            }
        }

        #region 图片列表

        private void btAddImage_Click(object sender, EventArgs e)
        {
            try
            {
                string[] fileNames = OpenFileName();
                if (fileNames != null)
                {
                    foreach (string fileName in fileNames)
                    {
                        // The count is checked before each file is added. With 8 loaded and 5
                        // selected, 2 are added, the message shows, and the rest are dropped. A
                        // duplicate at the limit also triggers the message.
                        if (!RegForm.IsCheckedRight && imgList.Count >= TrialMaxCount)
                        {
                            MessageBox.Show(this, "试用版最多处理" + TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }
                        ImageFile imgFile = ImageProcess.GetImageFile(fileName);
                        // Null results and entries already in imgList (by ImageFile equality) are
                        // skipped without notice.
                        if (imgFile != null && !imgList.Contains(imgFile))
                        {
                            imgList.Add(imgFile);
                            ListViewItem item = new ListViewItem(new string[] { imgFile.FileName, imgFile.FileType, imgFile.FileSize, imgFile.Resolution });
                            item.Tag = imgFile;
                            lvImages.Items.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void lvImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When the selection is cleared, CurrentImage keeps the last selected image.
                if (lvImages.SelectedItems.Count > 0)
                {
                    // Reloaded from disk on every selection change.
                    CurrentImage = ImageProcess.FromFile(((ImageFile)lvImages.SelectedItems[0].Tag).FullName);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 任务列表

        private void btAddText_Click(object sender, EventArgs e)
        {
            try
            {
                TAddText dlg = new TAddText();
                // A task is created only on OK, so cancelling adds nothing.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    InsertText task = new InsertText();
                    SetInsertText(dlg, task);
                    AddTask(task);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btAddBackground_Click(object sender, EventArgs e)
        {
            try
            {
                TAddBackground dlg = new TAddBackground();
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    InsertBackground task = new InsertBackground();
                    SetInsertBackground(dlg, task);
                    AddTask(task);
                }
            }
            catch (Exception)
            {
            }
        }

        private void AddTask(Task task)
        {
            taskList.Add(task);
            lbTasks.Items.Add(task.Name);
        }

        private void btDeleteTask_Click(object sender, EventArgs e)
        {
            try
            {
                int index = lbTasks.SelectedIndex;
                if (index >= 0)
                {
                    // The same index removes from both lists to keep them aligned.
                    taskList.RemoveAt(index);
                    lbTasks.Items.RemoveAt(index);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 双击任务时打开它的对话框，确定后把设置写回任务
        /// </summary>
        private void lbTasks_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int index = lbTasks.SelectedIndex;
                if (index < 0)
                {
                    return;
                }
                // Other task types fall through and nothing opens.
                switch (taskList[index].Type)
                {
                    case TaskType.ADD_TEXT:
                        InsertText textTask = (InsertText)taskList[index];
                        TAddText textDlg = new TAddText();
                        textDlg.TextInfo = textTask.Text;
                        textDlg.XPosition = textTask.XPosition;
                        textDlg.YPosition = textTask.YPosition;
                        // FontStyle is stored by Enum.ToString, for example "Bold, Italic".
                        // Enum.Parse accepts that comma form for this flags enum.
                        textDlg.TextFont = new Font(textTask.FontName, textTask.FontSize, (FontStyle)Enum.Parse(typeof(FontStyle), textTask.FontStyle));
                        // Only ColorBegin is read back, because SetInsertText writes the same
                        // color to both ends.
                        textDlg.TextColor = textTask.ColorBegin;
                        textDlg.PosType = textTask.PosType;
                        textDlg.RelativePos = textTask.RelativePos;
                        textDlg.IsAddSuffix = textTask.IsAddSuffix;
                        textDlg.FirstNum = textTask.FirstNum;
                        textDlg.AutoTail = textTask.AutoTail;
                        textDlg.BitNum = textTask.BitNum;
                        textDlg.IsAddFileName = textTask.IsAddFileName;
                        textDlg.IsAddTime = textTask.IsAddTime;
                        textDlg.InitialTime = textTask.InitialTime;
                        textDlg.TsSecond = textTask.TsSecond;
                        textDlg.RandomBegin = textTask.RandomBegin;
                        textDlg.RandomEnd = textTask.RandomEnd;
                        if (textDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            SetInsertText(textDlg, textTask);
                        }
                        break;

                    case TaskType.ADD_BACKGROUND:
                        InsertBackground backTask = (InsertBackground)taskList[index];
                        TAddBackground backDlg = new TAddBackground();
                        backDlg.BackImagePath = backTask.BackImagePath;
                        backDlg.XPosition = backTask.XPosition;
                        backDlg.YPosition = backTask.YPosition;
                        backDlg.BackImageWidth = backTask.BackImageWidth;
                        backDlg.BackImageHeight = backTask.BackImageHeight;
                        backDlg.PosType = backTask.PosType;
                        backDlg.RelativePos = backTask.RelativePos;
                        backDlg.IsAutoSizeBack = backTask.IsAutoSizeBack;
                        if (backDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            SetInsertBackground(backDlg, backTask);
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 把对话框的设置写入文字水印任务，与 TAddText_TextInfoChanged 给预览的设置相同
        /// </summary>
        public static void SetInsertText(TAddText dlg, InsertText task)
        {
            task.Text = dlg.TextInfo;
            task.XPosition = dlg.XPosition;
            task.YPosition = dlg.YPosition;
            task.FontName = dlg.TextFont.Name;
            task.FontSize = dlg.TextFont.Size;
            task.FontStyle = dlg.TextFont.Style.ToString();
            task.ColorBegin = dlg.TextColor;
            // ColorEnd always equals ColorBegin as written here.
            task.ColorEnd = dlg.TextColor;
            task.PosType = dlg.PosType;
            task.RelativePos = dlg.RelativePos;
            task.IsAddSuffix = dlg.IsAddSuffix;
            task.FirstNum = dlg.FirstNum;
            task.AutoTail = dlg.AutoTail;
            task.BitNum = dlg.BitNum;
            task.IsAddFileName = dlg.IsAddFileName;
            task.IsAddTime = dlg.IsAddTime;
            task.InitialTime = dlg.InitialTime;
            task.TsSecond = dlg.TsSecond;
            task.RandomBegin = dlg.RandomBegin;
            task.RandomEnd = dlg.RandomEnd;
        }

        /// <summary>
        /// 把对话框的设置写入添加背景任务，与 TAddBackground_DestImageChanged 给预览的设置相同
        /// </summary>
        public static void SetInsertBackground(TAddBackground dlg, InsertBackground task)
        {
            task.BackImagePath = dlg.BackImagePath;
            task.XPosition = dlg.XPosition;
            task.YPosition = dlg.YPosition;
            task.BackImageWidth = dlg.BackImageWidth;
            task.BackImageHeight = dlg.BackImageHeight;
            task.PosType = dlg.PosType;
            task.RelativePos = dlg.RelativePos;
            // The image is loaded now, when the dialog is confirmed, not during processing.
            task.BackImage = ImageProcess.FromFile(dlg.BackImagePath);
            task.IsAutoSizeBack = dlg.IsAutoSizeBack;
        }

        #endregion

        #region 批量处理

        /// <summary>
        /// 与免加载处理相同：先选输出方式，覆盖原图或存到选择的目录
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            try
            {
                OutPutType outType = new OutPutType();
                if (outType.ShowDialog(this) == DialogResult.OK)
                {
                    // Stays empty when the originals are overwritten.
                    string destDir = "";
                    if (!outType.IsCover)
                    {
                        destDir = SaveDir();
                        if (destDir == null)
                        {
                            // Cancelling the folder choice aborts without starting.
                            return;
                        }
                    }
                    // imgProc receives these list objects themselves, the same ones the form
                    // edits.
                    imgProc.SrcImgList = imgList;
                    imgProc.TaskList = taskList;
                    imgProc.DestDir = destDir;
                    imgProc.IsCover = outType.IsCover;
                    imgProc.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        private void btStop_Click(object sender, EventArgs e)
        {
            imgProc.Stop();
        }

        private void imgProc_Started(object sender, CountEventArgs e)
        {
            try
            {
                // Invoke blocks the worker until SetStarted has run on the UI thread.
                this.Invoke(new EventHandler<CountEventArgs>(SetStarted), new object[] { this, e });
            }
            catch (Exception) { }
        }

        private void SetStarted(object sender, CountEventArgs e)
        {
            // The designer sets Step to 1, so each ProgressUpdated advances one image. With a
            // Total of 10, the third step shows "3/10".
            pbProcess.Maximum = e.Total;
            pbProcess.Value = 0;
            lbStatus.Text = "正在处理...";
            btStart.Enabled = false;
            btDirectProcess.Enabled = false;
            btStop.Enabled = true;
        }

        private void imgProc_ProgressUpdated(object sender, ProcessEventArgs e)
        {
            try
            {
                this.Invoke(new EventHandler<ProcessEventArgs>(updateProcess), new object[] { this, e });
            }
            catch (Exception) { }
        }

        private void updateProcess(object sender, ProcessEventArgs e)
        {
            // PerformStep stops at Maximum if more updates arrive than Total.
            pbProcess.PerformStep();
            // The failure text is appended only when IsOk is false.
            lbStatus.Text = "正在处理... 已完成 " + pbProcess.Value + "/" + pbProcess.Maximum + (e.IsOk ? "" : "  失败：" + e.Msg);
        }

        /// <summary>
        /// Invoke 等对话框关闭后才返回，所以 imgProc 继续时 e.Method 已是用户的选择
        /// </summary>
        private void imgProc_HowToProcess(object sender, HowToProcessEventArgs e)
        {
            try
            {
                this.Invoke(new EventHandler<HowToProcessEventArgs>(HowToProcess), new object[] { this, e });
            }
            catch (Exception) { }
        }

        private void HowToProcess(object sender, HowToProcessEventArgs e)
        {
            HowToProcessDlg dlg = new HowToProcessDlg();
            dlg.Info = e.Msg;
            // The dialog runs while the worker waits in Invoke.
            dlg.ShowDialog(this);
            // Closing the window without a button leaves NO_ACTION here.
            e.Method = dlg.Result;
            // ShowDialog does not dispose the form, so it is disposed here after Result is read.
            dlg.Dispose();
        }

        private void imgProc_Stoped(object sender, EventArgs e)
        {
            try
            {
                // With no arguments, Control.Invoke calls an EventHandler with this control and
                // EventArgs.Empty.
                this.Invoke(new EventHandler(Finish));
            }
            catch (Exception) { }
        }

        private void Finish(object sender, EventArgs e)
        {
            btStart.Enabled = true;
            btDirectProcess.Enabled = true;
            btStop.Enabled = false;
            lbStatus.Text = "处理完成";
            // The worker that raised Stoped stays blocked in Invoke until this box is dismissed.
            MessageBox.Show(this, "处理完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        private void btDirectProcess_Click(object sender, EventArgs e)
        {
            try
            {
                DirectProcessDlg dlg = new DirectProcessDlg();
                // The dialog gets the same task list that the main form edits.
                dlg.TaskList = taskList;
                dlg.ShowDialog(this);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ComServer 通知有新版本（在接收线程上触发）
        /// </summary>
        private void client_UpgradeEvent(object sender, UpgradeEventArgs e)
        {
            try
            {
                // The receiving thread waits in Invoke until the user answers.
                this.Invoke(new EventHandler<UpgradeEventArgs>(ShowUpgrade), new object[] { this, e });
            }
            catch (Exception) { }
        }

        private void ShowUpgrade(object sender, UpgradeEventArgs e)
        {
            if (MessageBox.Show(this, "发现新版本，是否打开下载地址？\r\n" + e.Url, "升级提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // With a URL, Process.Start opens it through the shell, usually in the default
                // browser.
                Process.Start(e.Url);
            }
        }
    }
}
