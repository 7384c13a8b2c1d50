/*
 * Runs the caller's task list directly on images the user picks as files, as a folder, or by
 * dropping paths onto the dialog. Each UI handler asks through OutPutType whether to overwrite the
 * originals or write into a chosen folder, configures imgProc to match, and starts a background
 * thread. That worker calls InitialDirect, switches the dialog to its busy look through Invoke,
 * and feeds images one by one to ProcessImageDirect. Finish always restores the idle look from the
 * worker's finally block. The isCancel flag is set on the UI thread and polled by the workers
 * between images, and the imgProc events subscribed in Load are marshalled back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComImgProc;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ImageBatch
{
    /// <summary>
    /// 免加载处理对话框类
    /// </summary>
    public partial class DirectProcessDlg : Form
    {
        /// <summary>
        /// 取消操作事件
        /// </summary>
        public event EventHandler Canceled;

        /// <summary>
        /// 处理提示信息
        /// </summary>
        public string Info
        {
            get
            {
                return lbInfo.Text;
            }
            set
            {
                // Writes straight to the label; callers off the UI thread need to marshal the call
                // themselves, as this class does for its own updates.
                lbInfo.Text = value;
            }
        }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return isCancel;
            }
            set
            {
                // Setting this to true stops the worker loops before their next image, but unlike
                // the Cancel paths it does not raise Canceled.
                isCancel = value;
            }
        }

        /// <summary>
        /// 任务列表
        /// </summary>
        public List<Task> TaskList
        {
            get
            {
                return taskList;
            }
            set
            {
                // The list is handed as is to imgProc and InitialDirect at the start of every run,
                // so it must be assigned before the user can start one.
                taskList = value;
            }
        }

        /// <summary>
        /// 批处理类
        /// </summary>
        private ImageBatchProcess imgProc = new ImageBatchProcess();

        /// <summary>
        /// 任务列表
        /// </summary>
        private List<Task> taskList;

        /// <summary>
        /// Written on the UI thread by the Cancel and closing paths and read by the worker loops.
        /// It is never cleared again, so once set, later runs stop before their first image.
        /// </summary>
        private bool isCancel = false;

        /// <summary>
        /// Chooses how progress is shown. True means the file loop reports Current/Max itself;
        /// false means ProgressUpdated events drive a running count.
        /// </summary>
        private bool isImportFile = false;

        /// <summary>
        /// Read by Finish to decide whether to offer to open the output folder; each chooser resets
        /// it to false before asking.
        /// </summary>
        private bool isCover = false;

        /// <summary>
        /// Incremented on the UI thread by updateProcess and read by the folder walkers to enforce
        /// the trial limit. Folder and drop runs reset it to zero; the picked-file run does not use
        /// it.
        /// </summary>
        private long processCount = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DirectProcessDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 取消事件方法
        /// </summary>
        protected virtual void OnCanceled()
        {
            // Copying to a local isn't done, so a handler that unsubscribes between the check and
            // the call could leave a null delegate.
            if (Canceled != null)
            {
                Canceled(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 进入对话框事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DirectProcessDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // Progress widgets stay hidden until a worker calls SetImportFile or SetImportDir.
                pBoxInfo.Visible = false;
                lbInfo.Visible = false;

                // Both handlers are attached here, so no run started before Load would get prompts
                // or progress. Both handlers marshal to the UI thread because imgProc raises them
                // from the worker.
                imgProc.HowToProcess += new EventHandler<HowToProcessEventArgs>(imgProc_HowToProcess);
                imgProc.ProgressUpdated += new EventHandler<ProcessEventArgs>(imgProc_ProgressUpdated);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Because the Designer gives btCancel DialogResult.Cancel and makes it the
                // CancelButton, a click also closes the dialog. ProcessDlg_FormClosing then runs
                // as well, so subscribers can receive Canceled twice.
                isCancel = true;
                OnCanceled();
            }
            catch (Exception)
            {
            }
        }

        private void ProcessDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing by any means stops a running worker between images, since the loops test
                // isCancel before each one.
                isCancel = true;
                OnCanceled();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 选择文件按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChooseFile_Click(object sender, EventArgs e)
        {
            try
            {
                // A null result means the user dismissed the picker, and nothing happens.
                string[] fileNames = MainForm.OpenFileName();

                if (fileNames != null)
                {
                    // The answer decides two things: whether DestDir stays empty with IsCover
                    // true, or a save folder is requested and written with IsCover false.
                    OutPutType outType = new OutPutType();
                    isCover = false;
                    if (outType.ShowDialog(this) == DialogResult.OK)
                    {
                        if (outType.IsCover)
                        {
                            isCover = true;

                            // Registered copies process every picked file. Otherwise the list is
                            // cut down to the trial limit below.
                            if (RegForm.IsCheckedRight)
                            {
                                imgProc.TaskList = taskList;
                                imgProc.DestDir = "";
                                imgProc.IsCover = true;

                                Thread thr = new Thread(TryToDirectProcessFiles);
                                thr.IsBackground = true;
                                thr.Start(new StringArrayEventArgs(fileNames));
                            }
                            else //非正式版
                            {
                                // Only the file chooser trims its input up front. The folder and
                                // drop paths instead stop mid-walk once processCount reaches the
                                // limit.
                                if (fileNames.Length > MainForm.TrialMaxCount)
                                {
                                    MessageBox.Show(this, "试用版最多处理" + MainForm.TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                    // Keeps the first TrialMaxCount paths in picker order. For
                                    // example, with a limit of 20 and 35 files picked, entries
                                    // 0–19 are processed and the other 15 are dropped.
                                    string[] strArr = new string[MainForm.TrialMaxCount];
                                    for (int i = 0; i < MainForm.TrialMaxCount; i++)
                                    {
                                        strArr[i] = fileNames[i];
                                    }

                                    imgProc.TaskList = taskList;
                                    imgProc.DestDir = "";
                                    imgProc.IsCover = true;
                                    Thread thr = new Thread(TryToDirectProcessFiles);
                                    thr.IsBackground = true;
                                    thr.Start(new StringArrayEventArgs(strArr));
                                }
                                else
                                {
                                    imgProc.TaskList = taskList;
                                    imgProc.DestDir = "";
                                    imgProc.IsCover = true;

                                    Thread thr = new Thread(TryToDirectProcessFiles);
                                    thr.IsBackground = true;
                                    thr.Start(new StringArrayEventArgs(fileNames));
                                }
                            }
                        }
                        else
                        {
                            isCover = false;
                            // A null folder means the save dialog was cancelled, so no thread
                            // starts and the output choice is simply discarded.
                            string destDir = MainForm.SaveDir();
                            if (destDir != null)
                            {
                                if (RegForm.IsCheckedRight)
                                {
                                    imgProc.TaskList = taskList;
                                    imgProc.DestDir = destDir;
                                    imgProc.IsCover = false;

                                    Thread thr = new Thread(TryToDirectProcessFiles);
                                    thr.IsBackground = true;
                                    thr.Start(new StringArrayEventArgs(fileNames));
                                }
                                else
                                {
                                    if (fileNames.Length > MainForm.TrialMaxCount)
                                    {
                                        MessageBox.Show(this, "试用版最多处理" + MainForm.TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                        string[] strArr = new string[MainForm.TrialMaxCount];
                                        for (int i = 0; i < MainForm.TrialMaxCount; i++)
                                        {
                                            strArr[i] = fileNames[i];
                                        }

                                        imgProc.TaskList = taskList;
                                        imgProc.DestDir = destDir;
                                        imgProc.IsCover = false;

                                        Thread thr = new Thread(TryToDirectProcessFiles);
                                        thr.IsBackground = true;
                                        thr.Start(new StringArrayEventArgs(strArr));
                                    }
                                    else
                                    {
                                        imgProc.TaskList = taskList;
                                        imgProc.DestDir = destDir;
                                        imgProc.IsCover = false;

                                        Thread thr = new Thread(TryToDirectProcessFiles);
                                        thr.IsBackground = true;
                                        thr.Start(new StringArrayEventArgs(fileNames));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 选择目录按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btChooseDir_Click(object sender, EventArgs e)
        {
            try
            {
                string dir = MainForm.OpenDir();
                if (dir != null)
                {
                    OutPutType outType = new OutPutType();
                    isCover = false;
                    if (outType.ShowDialog(this) == DialogResult.OK)
                    {
                        if (outType.IsCover)
                        {
                            isCover = true;

                            // The trial notice is shown before the walk starts. AddDirFiles itself
                            // enforces the count using processCount.
                            if (!RegForm.IsCheckedRight)//非正式版
                            {
                                MessageBox.Show(this, "试用版最多处理" + MainForm.TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            // imgProc must be fully configured before the thread starts, because
                            // the worker's InitialDirect and ProcessImageDirect calls use these
                            // settings immediately.
                            imgProc.TaskList = taskList;
                            imgProc.DestDir = "";
                            imgProc.IsCover = true;

                            // A background thread does not keep the process alive if the
                            // application exits while a folder is still being walked.
                            Thread thr = new Thread(TryToDirectProcessDir);
                            thr.IsBackground = true;
                            thr.Start(dir);
                        }
                        else
                        {
                            isCover = false;

                            string destDir = MainForm.SaveDir();
                            if (destDir != null)
                            {
                                if (!RegForm.IsCheckedRight)//非正式版
                                {
                                    MessageBox.Show(this, "试用版最多处理" + MainForm.TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                imgProc.TaskList = taskList;
                                imgProc.DestDir = destDir;
                                imgProc.IsCover = false;

                                Thread thr = new Thread(TryToDirectProcessDir);
                                thr.IsBackground = true;
                                thr.Start(dir);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 处理提示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgProc_HowToProcess(object sender, HowToProcessEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Invoke is synchronous, so the worker stays blocked while the modal
                    // HowToProcessDlg is open. It resumes only after e.Method has been filled in.
                    this.Invoke(new EventHandler<HowToProcessEventArgs>(HowToProcess), new object[] { this, e });
                }
                else
                {
                    HowToProcess(this, e);
                }
            }
            catch (Exception) { }
        }

        private void HowToProcess(object sender, HowToProcessEventArgs e)
        {
            // Shows the message carried in the event and writes the user's answer back into the
            // same event object. The code that raised the event can then read e.Method once the
            // handler returns.
            HowToProcessDlg dlg = new HowToProcessDlg();
            dlg.Info = e.Msg;
            dlg.ShowDialog(this);
            // The result is copied before Dispose so it is not lost with the dialog.
            e.Method = dlg.Result;
            dlg.Dispose();
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgProc_ProgressUpdated(object sender, ProcessEventArgs e)
        {
            try
            {
                // During a picked-file run isImportFile is true, so these events are ignored and
                // progress shows as Current/Max from SetImportFile. Folder and drop runs leave it
                // false and show a running count instead.
                if (!isImportFile)
                {
                    if (this.InvokeRequired)
                    {
                        // Marshalled because these events arrive on the worker thread and
                        // updateProcess touches a label.
                        this.Invoke(new EventHandler<ProcessEventArgs>(updateProcess), new object[] { this, e });
                    }
                    else
                    {
                        updateProcess(this, e);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateProcess(object sender, ProcessEventArgs e)
        {
            try
            {
                // Runs only on the UI thread, so the count never races with itself. The worker
                // reads it for the trial check without any lock.
                processCount++;
                lbInfo.Text = "正在处理... 已处理 " + processCount + "张";
            }
            catch (Exception) { }
        }

        private void Finish(object sender, EventArgs e)
        {
            try
            {
                // Overwritten files have no separate output folder to open, so only the
                // copy-to-folder case offers one. A cancelled run, whose dialog is already closed,
                // is not reported as a success.
                if (isCover && !isCancel)
                {
                    MessageBox.Show(this, "处理成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (!isCancel)
                {
                    // This branch covers the copy-to-folder case. The folder opened is
                    // MainForm.lastExportDir, not imgProc.DestDir.
                    if (MessageBox.Show(this, "处理成功！是否打开存放目录?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        Process.Start("explorer.exe", MainForm.lastExportDir);
                    }
                }
                // Returns the dialog to its idle state, undoing SetImportFile or SetImportDir.
                pBoxInfo.Visible = false;
                lbInfo.Visible = false;
                lbProcess.Visible = true;

                btChooseDir.Enabled = true;
                btChooseFile.Enabled = true;

                lbProcess.AllowDrop = true;
            }
            catch (Exception) { }
        }

        private void TryToDirectProcessFiles(object param)
        {
            try
            {
                // Waits 100 ms before touching shared state and the UI.
                System.Threading.Thread.Sleep(100);
                StringArrayEventArgs arrEventArgs = (StringArrayEventArgs)param;

                int i = 0;
                // Set before any image is processed, so ProgressUpdated events from this run are
                // ignored by imgProc_ProgressUpdated.
                isImportFile = true;
                // Prepares imgProc with the task list; every worker calls this first, before any
                // ProcessImageDirect.
                imgProc.InitialDirect(taskList);
                // Switches the dialog to its busy layout and shows 0 out of the total before the
                // first image.
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler<ProgressEventArgs>(SetImportFile), new object[] { this, new ProgressEventArgs("正在导入...", 0, arrEventArgs.StrArray.Length, i) });
                }
                else
                {
                    SetImportFile(this, new ProgressEventArgs("正在导入...", 0, arrEventArgs.StrArray.Length, i));
                }
                for (int ii = 0; ii < arrEventArgs.StrArray.Length; ii++)
                {
                    // Checked once per file, so a cancel takes effect only after the current image
                    // finishes.
                    if (isCancel) { break; }//取消操作

                    // Any exception here leaves the loop entirely. The remaining files are skipped
                    // and the catch below shows an error.
                    this.imgProc.ProcessImageDirect(ImageProcess.GetImageFile(arrEventArgs.StrArray[ii]), taskList);

                    i++;

                    // i counts completed images. For example, after the third of 10 files the
                    // label reads 3/10.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new EventHandler<ProgressEventArgs>(SetImportFile), new object[] { this, new ProgressEventArgs("正在导入...", 0, arrEventArgs.StrArray.Length, i) });
                    }
                    else
                    {
                        SetImportFile(this, new ProgressEventArgs("正在导入...", 0, arrEventArgs.StrArray.Length, i));
                    }
                }
            }
            catch (Exception ex)
            {
                // Shown without an owner, from the worker thread. The finally block still restores
                // the dialog afterward.
                System.Windows.Forms.MessageBox.Show("导入失败！" + ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, cancel or error alike, so the buttons and drop target are
                // always re-enabled.
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(Finish));
                }
                else
                {
                    Finish(null, null);
                }
            }
        }

        private void SetImportFile(object sender, ProgressEventArgs e)
        {
            try
            {
                pBoxInfo.Visible = true;
                lbInfo.Visible = true;
                lbProcess.Visible = false;
                // Current and Max come from the worker's counters, giving a finished-out-of-total
                // display.
                lbInfo.Text = "正在处理... 已完成 " + e.Current + "/" + e.Max;

                btChooseDir.Enabled = false;
                btChooseFile.Enabled = false;

                // Turning off drag-and-drop and both choosers keeps a second run from starting
                // while one is in progress.
                lbProcess.AllowDrop = false;
            }
            catch (Exception) { }
        }

        private void TryToDirectProcessDir(object param)
        {
            try
            {
                System.Threading.Thread.Sleep(100);
                string dir = (string)param;

                // Reset so the trial limit and the running count start from zero for this run.
                processCount = 0;
                // Lets ProgressUpdated events through to updateProcess, since a folder's total is
                // unknown up front.
                isImportFile = false;
                imgProc.InitialDirect(taskList);
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(SetImportDir));
                }
                else
                {
                    SetImportDir(null, null);
                }

                // The walk runs on this worker thread. Because AddDirFiles swallows its own
                // exceptions, folder errors do not reach the catch below.
                AddDirFiles(dir);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("导入失败！" + ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(Finish));
                }
                else
                {
                    Finish(null, null);
                }
            }
        }

        private void SetImportDir(object sender, EventArgs e)
        {
            try
            {
                pBoxInfo.Visible = true;
                lbInfo.Visible = true;
                lbProcess.Visible = false;
                // No total is shown here because the number of matching images is found only while
                // walking.
                lbInfo.Text = "正在处理...";

                btChooseDir.Enabled = false;
                btChooseFile.Enabled = false;

                lbProcess.AllowDrop = false;
            }
            catch (Exception) { }
        }

        private void AddDirFiles(string dir)
        {
            try
            {
                // A missing path ends this branch quietly. The same check filters dropped items in
                // TryToImportMultiDir.
                if (System.IO.Directory.Exists(dir))
                {
                    if (!isCancel)
                    {
                        // Only the top level of this folder is listed here. Subfolders are handled
                        // by the recursion below, after all of this folder's files.
                        string[] files = System.IO.Directory.GetFiles(dir);
                        string ext = "";
                        List<string> imgExt = Constants.ImgExt;
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (!isCancel)
                            {
                                System.IO.FileInfo fileInfo = new System.IO.FileInfo(files[i]);
                                // FileInfo.Extension includes the dot, and lowercasing makes the
                                // match case-insensitive. For example, "Photo.JPG" becomes ".jpg",
                                // so Constants.ImgExt can only match entries written that way.
                                ext = fileInfo.Extension.ToLower();

                                // Files whose extension is not in the list are skipped and do not
                                // count toward the trial limit.
                                if (imgExt.Contains(ext))
                                {
                                    this.imgProc.ProcessImageDirect(ImageProcess.GetImageFile(files[i]), taskList);

                                    // Returning here only leaves this level. Each caller repeats
                                    // the same test after its recursive call, so the whole walk
                                    // unwinds once the limit is reached.
                                    if (!RegForm.IsCheckedRight && (processCount >= MainForm.TrialMaxCount))
                                    {
                                        return;
                                    }
                                }
                                System.Threading.Thread.Sleep(5);
                            }
                            else
                            {
                                return;
                            }
                        }
                        // Depth-first recursion: each subfolder is fully walked before the next
                        // one. Cancel is honoured because every recursive call checks isCancel on
                        // entry.
                        string[] dirs = System.IO.Directory.GetDirectories(dir);
                        for (int i = 0; i < dirs.Length; i++)
                        {
                            System.Threading.Thread.Sleep(5);
                            // An unreadable subfolder throws inside that call and is swallowed
                            // there. The loop then goes on to the next sibling.
                            AddDirFiles(dirs[i]);

                            // Repeats the limit test so an exhausted trial count stops the
                            // remaining siblings as well as the deeper levels.
                            if (!RegForm.IsCheckedRight && (processCount >= MainForm.TrialMaxCount))
                            {
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void TryToImportMultiDir(object param)
        {
            try
            {
                System.Threading.Thread.Sleep(100);
                // The array is the FileDrop list from lbProcess_DragDrop, so it can mix folders
                // and files in the order the shell supplied them.
                string[] strArr = (string[])param;

                processCount = 0;
                isImportFile = false;
                imgProc.InitialDirect(taskList);
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(SetImportDir));
                }
                else
                {
                    SetImportDir(null, null);
                }

                List<string> imgExt = Constants.ImgExt;
                string ext = "";
                for (int i = 0; i < strArr.Length; i++)
                {
                    // Each dropped folder is walked recursively. Anything else is treated as a
                    // single file and filtered by extension.
                    if (System.IO.Directory.Exists(strArr[i]))
                    {
                        AddDirFiles(strArr[i]);

                        // Stops the whole drop once the trial count is reached, including items
                        // not yet reached in the array.
                        if (!RegForm.IsCheckedRight && (processCount >= MainForm.TrialMaxCount))
                        {
                            return;
                        }
                    }
                    else if (!isCancel)
                    {
                        // For a single dropped file, isCancel is checked in the condition above,
                        // so cancelling skips the remaining loose files. Any folders still ahead
                        // are still entered, and AddDirFiles returns at once on cancel.
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(strArr[i]);
                        ext = fileInfo.Extension.ToLower();

                        if (imgExt.Contains(ext))
                        {
                            this.imgProc.ProcessImageDirect(ImageProcess.GetImageFile(strArr[i]), taskList);

                            if (!RegForm.IsCheckedRight && (processCount >= MainForm.TrialMaxCount))
                            {
                                return;
                            }
                        }
                        System.Threading.Thread.Sleep(5);
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("导入失败！" + ex.Message, "错误", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new EventHandler(Finish));
                }
                else
                {
                    Finish(null, null);
                }
            }
        }

        private void lbProcess_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Despite the name, the array holds every dropped path, both files and folders.
                string[] dirs = (string[])e.Data.GetData(DataFormats.FileDrop);

                OutPutType outType = new OutPutType();
                // Unlike the chooser buttons, nothing is checked before the output dialog opens.
                // The trial limit is enforced later during the walk.
                isCover = false;
                if (outType.ShowDialog(this) == DialogResult.OK)
                {
                    if (outType.IsCover)
                    {
                        isCover = true;

                        if (!RegForm.IsCheckedRight)//非正式版
                        {
                            MessageBox.Show(this, "试用版最多处理" + MainForm.TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        imgProc.TaskList = taskList;
                        imgProc.DestDir = "";
                        imgProc.IsCover = true;

                        // Dropped input uses TryToImportMultiDir, which accepts both files and
                        // folders in one run.
                        Thread thr = new Thread(TryToImportMultiDir);
                        thr.IsBackground = true;
                        thr.Start(dirs);
                    }
                    else
                    {
                        isCover = false;

                        string destDir = MainForm.SaveDir();
                        if (destDir != null)
                        {
                            if (!RegForm.IsCheckedRight)//非正式版
                            {
                                MessageBox.Show(this, "试用版最多处理" + MainForm.TrialMaxCount + "张图片!注册为正式版将无任何限制，谢谢！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }

                            imgProc.TaskList = taskList;
                            imgProc.DestDir = destDir;
                            imgProc.IsCover = false;

                            Thread thr = new Thread(TryToImportMultiDir);
                            thr.IsBackground = true;
                            thr.Start(dirs);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void lbProcess_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Only shell file drops are accepted. Any other data shows the no-drop cursor, so
                // lbProcess_DragDrop never sees it.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
            catch (Exception) { }
        }
    }
}
