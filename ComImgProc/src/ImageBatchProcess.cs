/*
 * Applies an ordered list of image tasks to many picture files and writes each result to a
 * destination folder, or, in cover mode, next to the original. It has two entry paths. Start runs
 * the whole source list on a background worker thread and raises Started, ProgressUpdated and
 * Stoped. InitialDirect followed by repeated ProcessImageDirect calls handles one picture per call
 * on the caller's thread. Both paths share the isCover and destDir settings, the stop flag, and
 * one HowToProcessEventArgs object that holds the overwrite answer for the whole run. Each
 * picture's destination name is worked out before any pixel task runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;

namespace ComImgProc
{
    /// <summary>
    /// Batch use means setting SrcImgList, TaskList, DestDir and IsCover, then calling Start.
    /// Direct use means calling InitialDirect once with the task list and then ProcessImageDirect
    /// for each picture.
    /// </summary>
    public class ImageBatchProcess
    {
        /// <summary>
        /// The worker reads this list when it starts. Its Count is the total sent with Started, and
        /// the loop goes through every entry in order.
        /// </summary>
        private List<ImageFile> srcImgList;
        /// <summary>
        /// Tasks run in list order, so their order decides which edit sees which earlier result.
        /// The rename and file-type entries are also read for the destination name.
        /// </summary>
        private List<Task> srcTaskList;
        /// <summary>
        /// Read only when isCover is false. In cover mode each result goes into the folder that
        /// holds its source.
        /// </summary>
        private string destDir;
        /// <summary>
        /// A single shared object whose Method keeps the user's overwrite answer from one conflict
        /// to the next. A HowToProcess handler changes Method on this object, and the code reads it
        /// after the event returns.
        /// </summary>
        private HowToProcessEventArgs howToProcess = new HowToProcessEventArgs(ProcessMethod.NO_ACTION, "");
        /// <summary>
        /// Serialises the overwrite prompt and its write, because the batch worker and direct calls
        /// use the same howToProcess object.
        /// </summary>
        private object pMethodLock = new object();

        /// <summary>
        /// Created signalled. A batch run resets it, and it is set again only when the worker count
        /// drops to zero at the end of ProcessImageList.
        /// </summary>
        private ManualResetEvent stopEvent = new ManualResetEvent(true);
        /// <summary>
        /// Checked before each batch picture and at the start of each direct call. Only
        /// TryToProcessImage clears it, so after Stop, direct calls do nothing until a batch is
        /// started again.
        /// </summary>
        private bool isStop;
        /// <summary>
        /// Number of running batch workers. TryToProcessImage sets it to 1 for its single worker,
        /// and ProcessImageList decrements it under pThreadCountLock.
        /// </summary>
        private int pThreadCount = 1;
        private object pThreadCountLock = new object();
        /// <summary>
        /// When true, results are written beside the sources and a source is deleted or moved once
        /// its result exists.
        /// </summary>
        private bool isCover;

        /// <summary>
        /// These four fields are filled by InitialDirect and used by every later ProcessImageDirect
        /// call until InitialDirect is called again.
        /// </summary>
        private ChangeFileName directChgNameTask;
        private string directFileType;
        private bool directIsJustCopyFile;
        /// <summary>
        /// Overwritten by each direct call, so after a call it holds the last picture's destination
        /// path.
        /// </summary>
        private string directDestFile = "";


        /// <summary>
        /// In batch mode Started, Stoped and ProgressUpdated are raised on the worker thread, so
        /// handlers run there and not on the thread that called Start.
        /// </summary>
        public event EventHandler<CountEventArgs> Started;
        public event EventHandler Stoped;
        public event EventHandler<ProcessEventArgs> ProgressUpdated;
        /// <summary>
        /// Raised when a destination already exists and no "to all" answer has been given. The
        /// handler answers by setting Method on the event args.
        /// </summary>
        public event EventHandler<HowToProcessEventArgs> HowToProcess;

        public ImageBatchProcess()
            : base()
        {
        }

        public List<ImageFile> SrcImgList
        {
            get
            {
                return srcImgList;
            }
            set
            {
                srcImgList = value;
            }
        }

        public List<Task> TaskList
        {
            get
            {
                return srcTaskList;
            }
            set
            {
                srcTaskList = value;
            }
        }

        public string DestDir
        {
            get
            {
                return destDir;
            }
            set
            {
                destDir = value;
            }
        }

        public bool IsCover
        {
            get
            {
                return isCover;
            }
            set
            {
                isCover = value;
            }
        }

        /// <summary>
        /// Copies the delegate into a local before the null check, so a handler removed between the
        /// check and the call cannot leave a null invocation. The other On* methods use the same
        /// pattern.
        /// </summary>
        protected virtual void OnStarted(CountEventArgs e)
        {
            EventHandler<CountEventArgs> handler = Started;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnStoped()
        {
            EventHandler handler = Stoped;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected virtual void OnProgressUpdated(ProcessEventArgs e)
        {
            EventHandler<ProcessEventArgs> handler = ProgressUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnHowToProcess(HowToProcessEventArgs e)
        {
            EventHandler<HowToProcessEventArgs> handler = HowToProcess;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Returns at once. Method is set back to NO_ACTION so that a "to all" answer from an
        /// earlier run does not carry into this one, and the real work starts on a background
        /// thread.
        /// </summary>
        public void Start()
        {
            try
            {
                this.howToProcess.Method = ProcessMethod.NO_ACTION;
                Thread taskThread = new Thread(new ThreadStart(TryToProcessImage));
                taskThread.IsBackground = true;
                taskThread.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only sets the flag. The picture being processed finishes, the loop then exits, and
        /// Stoped is raised from the worker's end-of-loop count block.
        /// </summary>
        public void Stop()
        {
            try
            {
                this.isStop = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the thread created by Start and hands the list to a second background thread. If
        /// srcImgList is null, the Count access throws into the empty catch, so no worker starts
        /// and Started is not raised.
        /// </summary>
        private void TryToProcessImage()
        {
            try
            {
                this.isStop = false;
                this.stopEvent.Reset();
                // Started carries the number of source pictures, which is one more than the
                // highest index the loop will reach.
                OnStarted(new CountEventArgs(this.srcImgList.Count));

                // Must be set before the worker starts, because the worker decrements it when it
                // finishes and raises Stoped when it reaches 0.
                this.pThreadCount = 1;

                Thread singleTaskThread = new Thread(new ParameterizedThreadStart(StartSingleProcess));
                singleTaskThread.IsBackground = true;
                // The parameter object bundles the lists with a start of 0 and the full count.
                // StartSingleProcess unpacks it.
                singleTaskThread.Start(new ProcessParam(this.srcImgList, this.srcTaskList, 0, this.srcImgList.Count));
            }
            catch (Exception)
            {
            }
        }

        private void TryToStop()
        {
            try
            {
                this.isStop = true;
                this.stopEvent.WaitOne(60000, false);
                OnStoped();
            }
            catch (Exception)
            {
            }
        }

        private void PreProcessTaskList(ref List<Task> taskList)
        {
            try
            {
                taskList.Sort();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Thread entry point. A wrong argument type or any escaping exception ends up in the empty
        /// catch.
        /// </summary>
        private void StartSingleProcess(object obj)
        {
            try
            {
                ProcessParam pp = (ProcessParam)obj;
                this.ProcessImageList(pp.ImgList, pp.TaskList, pp.ImgStart, pp.ImgCount);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True where both paths name the same file; Windows file names ignore case.
        /// </summary>
        private static bool IsSamePath(string path1, string path2)
        {
            return string.Equals(path1, path2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// In cover mode, deletes the original once its result has been saved under another name.
        /// </summary>
        private void DeleteCoveredSource(string srcFile, string destFile)
        {
            // Example: in cover mode, turning C:\p\a.jpg into C:\p\a.png saves a.png and then
            // deletes a.jpg. Rewriting C:\p\a.jpg in place leaves the file alone, because the
            // paths match.
            if (this.isCover && !IsSamePath(srcFile, destFile))
            {
                File.Delete(srcFile);
            }
        }

        /// <summary>
        /// Builds only the file name, with no folder. The rename task supplies the stem and the
        /// file-type setting supplies the extension, and either one keeps the source's part when it
        /// is absent.
        /// </summary>
        private string GetDestFileName(string srcFileName, string fileType, ChangeFileName task)
        {
            string result = null;
            string fileName = "";
            string extName = "";

            try
            {
                // Splits at the last dot, so "archive.tar.gz" gives the stem "archive.tar" and the
                // extension "gz". A name with no dot gives an empty extension.
                int pos = srcFileName.LastIndexOf('.');
                if (pos != -1)
                {
                    fileName = srcFileName.Substring(0, pos);
                    extName = srcFileName.Substring(pos + 1);
                }
                else
                {
                    fileName = srcFileName;
                    extName = "";
                }

                // Rename only: the stem comes from the task and the old extension is kept, so
                // "a.jpg" becomes the task's next name plus ".jpg". With no extension the result
                // ends in a bare dot.
                if (fileType == null && task != null)
                {
                    // Each call takes a new name from the task, so a name is used up as soon as a
                    // destination is computed, even if that picture later fails or is skipped.
                    result = task.GetNextNewName() + "." + extName;
                }
                else if (fileType != null && task == null)
                {
                    // Type change only: "photo.jpg" with fileType "png" becomes "photo.png".
                    result = fileName + "." + fileType;
                }
                else if (fileType != null && task != null)
                {
                    result = task.GetNextNewName() + "." + fileType;
                }
                else
                {
                    // With neither setting, the source name is returned unchanged, including a
                    // name that has no dot.
                    result = srcFileName;
                }
            }
            catch (Exception)
            {
                // A null result makes the caller's Path.Combine throw ArgumentNullException, which
                // that picture's catch reports as a failure.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The batch worker. It works out the rename and type settings once, then for each picture
        /// loads it, computes the destination, runs every task, and writes, copies or moves the
        /// result. Afterwards it does the end-of-run bookkeeping. Per-picture errors are reported
        /// and the loop carries on.
        /// </summary>
        private void ProcessImageList(List<ImageFile> imgList, List<Task> taskList, int imgStart, int imgCount)
        {
            Image img = null;
            Bitmap helpImg = null;
            try
            {
                Task task = null;
                string destFile = "";
                ChangeFileName chgNameTask = null;
                string fileType = null;

                bool isJustCopyFile = false;
                // If either list is null no picture is processed, but the count block below still
                // runs, so Stoped is still raised.
                if (imgList != null && taskList != null)
                {
                    // If the list holds several rename or type tasks, the last one of each kind
                    // wins.
                    for (int i = 0; i < taskList.Count; i++)
                    {
                        if (taskList[i].Type == TaskType.CHANGE_FILE_NAME)
                        {
                            // Names are drawn from the value returned by Clone(), not from the
                            // task stored in the list.
                            chgNameTask = ((ChangeFileName)taskList[i]).Clone();
                        }
                        if (taskList[i].Type == TaskType.CHANGE_FILE_TYPE)
                        {
                            fileType = ((TransFormat)taskList[i]).FileFormat;
                        }
                    }

                    try
                    {
                        // True only when the list is exactly one rename task. The file is then
                        // copied or moved byte for byte instead of being re-encoded, although it
                        // is still loaded and wrapped.
                        if (taskList.Count == 1 && taskList[0].Type == TaskType.CHANGE_FILE_NAME)
                        {
                            isJustCopyFile = true; //当只有改变文件名时
                        }
                        else
                        {
                            isJustCopyFile = false;
                        }
                    }
                    catch (Exception)
                    {
                        isJustCopyFile = false;
                    }

                    for (int k = 0; k < imgList.Count; k++)
                    {
                        // The stop request is honoured only between pictures.
                        if (this.isStop == true)
                        {
                            break;
                        }

                        try
                        {
                            // The previous picture's result and its wrapper are released first.
                            if (img != null)
                            {
                                // Frees the previous picture's final image and its wrapper before
                                // loading the next one, so at most one of each is held at a time.
                                img.Dispose();
                            }
                            if (helpImg != null)
                            {
                                helpImg.Dispose();
                            }
                            img = ImageProcess.FromFile(imgList[k].FullName);

                            if (isCover == true)
                            {
                                // The result goes into the folder that holds the original, which is
                                // deleted only after the result has been saved
                                // (DeleteCoveredSource), so a failed picture keeps it. Rewriting a
                                // file in place never prompts. When only a rename is requested,
                                // the source is moved instead.
                                destFile = Path.Combine(Path.GetDirectoryName(imgList[k].FullName), this.GetDestFileName(imgList[k].FileName, fileType, chgNameTask));
                            }
                            else
                            {
                                // Non-cover mode: every result goes into destDir under the name
                                // from GetDestFileName.
                                destFile = Path.Combine(destDir, this.GetDestFileName(imgList[k].FileName, fileType, chgNameTask));
                            }

                            // Each task receives the current image and its return value becomes
                            // the image for the next task.
                            for (int j = 0; j < taskList.Count; j++)
                            {
                                task = taskList[j];
                                switch (task.Type)
                                {
                                    case TaskType.CHANGE_FILE_NAME:
                                        // The rename was already applied to destFile, so it has no
                                        // pixel step.
                                        break;

                                    case TaskType.CHANGE_SIZE:
                                        img = ((ChangeSize)task).ResizeImage(img);
                                        break;

                                    case TaskType.CHANGE_FILE_TYPE:
                                        img = ((TransFormat)task).FormatImage(img);
                                        break;

                                    case TaskType.ADD_IMAGE:
                                        img = ((InsertImage)task).AddImage(img);
                                        break;

                                    case TaskType.ADD_BACKGROUND:
                                        img = ((InsertBackground)task).AddBackground(img);//添加背景的关键代码
                                        break;

                                    case TaskType.ADD_TEXT:
                                        InsertText insertTextTask = (InsertText)task;
                                        
                                        // On the first picture of a run the text task's
                                        // ResetUsedCount is called before AddText. AddText also
                                        // receives the source file name.
                                        if (k == 0)
                                        {
                                            insertTextTask.ResetUsedCount();
                                        }

                                        img = insertTextTask.AddText(img,imgList[k].FileName);
                                        break;

                                    case TaskType.CHANGE_GRAY:
                                        img = ((ChangeGray)task).SetGray(img);
                                        break;

                                    case TaskType.CHANGE_NOR:
                                        img = ((ChangeNor)task).SetNor(img);
                                        break;

                                    case TaskType.ROTATE_FLIP:
                                        img = ((Rotate)task).RotateFlip(img);
                                        break;

                                    case TaskType.CLIP:
                                        img = ((Clip)task).ClipImage (img);
                                        break;

                                    case TaskType.WRAP_BORDER:
                                        img = ((WrapBorder)task).AddBorder(img);
                                        break;
                                }
                            }

                            // The result is saved through this bitmap wrapper rather than through
                            // img itself. Both are disposed before the next picture and in finally.
                            helpImg = ImageProcess.WrapBitmap(img);

                            // Asks about an existing destination unless the run is in cover mode,
                            // not a plain copy, and the destination is the source itself. In that
                            // case the file is rewritten without a prompt.
                            if (File.Exists(destFile) == true && !(isCover == true && isJustCopyFile == false && IsSamePath(imgList[k].FullName, destFile)))
                            {
                                // The handler runs inside this lock, and the worker waits for it
                                // to return before writing.
                                lock (this.pMethodLock)
                                {
                                    howToProcess.Msg = "文件已存在，是否覆盖？\r\n" + destFile;
                                    // The event is raised for NO_ACTION and for both "current"
                                    // answers, so each of those asks again on the next conflict.
                                    // With NO_TO_ALL or YES_TO_ALL nothing is raised and the
                                    // stored answer is reused.
                                    switch (howToProcess.Method)
                                    {
                                        case ProcessMethod.NO_ACTION:
                                            OnHowToProcess(howToProcess);
                                            break;

                                        case ProcessMethod.NO_TO_CURRENT:
                                            OnHowToProcess(howToProcess);
                                            break;

                                        case ProcessMethod.YES_TO_CURRENT:
                                            OnHowToProcess(howToProcess);
                                            break;

                                        case ProcessMethod.NO_TO_ALL:
                                            break;
                                    }

                                    // Only a yes answer writes. Any other value skips the file
                                    // without a ProgressUpdated event, and with no handler
                                    // attached Method stays NO_ACTION, so existing files are
                                    // skipped.
                                    switch (howToProcess.Method)
                                    {
                                        case ProcessMethod.YES_TO_ALL:
                                        case ProcessMethod.YES_TO_CURRENT:
                                            if (isJustCopyFile == true)
                                            {
                                                // This comparison is ordinal and case-sensitive,
                                                // unlike IsSamePath, so paths that differ only in
                                                // case still go on to move or copy.
                                                if (imgList[k].FullName != destFile)
                                                {
                                                    if (isCover)
                                                    {
                                                        // The two-argument File.Move does not overwrite, so
                                                        // with an existing destination it throws, and the
                                                        // catch reports the picture as failed.
                                                        File.Move(imgList[k].FullName, destFile);
                                                    }
                                                    else
                                                    {
                                                        File.Copy(imgList[k].FullName, destFile, true);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Saves in the RawFormat of the final image produced
                                                // by the task chain. The source is deleted only
                                                // after this call succeeds.
                                                helpImg.Save(destFile, img.RawFormat);
                                                DeleteCoveredSource(imgList[k].FullName, destFile);
                                            }
                                            // Success is reported once per written, copied or
                                            // moved picture.
                                            OnProgressUpdated(new ProcessEventArgs(true, ""));
                                            break;

                                        // The "no" answers and an unanswered prompt leave the
                                        // destination untouched.
                                        case ProcessMethod.NO_ACTION:
                                            break;

                                        case ProcessMethod.NO_TO_CURRENT:
                                            break;

                                        case ProcessMethod.NO_TO_ALL:
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // No conflict, or an in-place cover rewrite: the write goes ahead
                                // using the same copy-or-save rule as a yes answer.
                                if (isJustCopyFile == true)
                                {
                                    if (imgList[k].FullName != destFile)
                                    {
                                        if (isCover)
                                        {
                                            File.Move(imgList[k].FullName, destFile);
                                        }
                                        else
                                        {
                                            File.Copy(imgList[k].FullName, destFile, true);
                                        }
                                    }
                                }
                                else
                                {
                                    helpImg.Save(destFile, img.RawFormat);
                                    DeleteCoveredSource(imgList[k].FullName, destFile);
                                }
                                OnProgressUpdated(new ProcessEventArgs(true, ""));
                            }
                        }
                        catch (Exception ex)
                        {
                            // The failure carries the exception message, and the loop moves on to
                            // the next picture.
                            OnProgressUpdated(new ProcessEventArgs(false, ex.Message));
                        }
                    }
                }

                //线程完成时候判断一下是否已经都完成了
                lock(this.pThreadCountLock)
                {
                     // Decremented under the lock so that only the worker reaching 0 sets
                     // stopEvent and raises Stoped. An exception outside the per-picture try jumps
                     // past this block.
                     this.pThreadCount--;
                     if (this.pThreadCount == 0)
                     {
                         this.stopEvent.Set();
                         OnStoped();
                     }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Releases the last picture's image and wrapper whether the loop ended normally,
                // on stop, or on an exception.
                if (img != null)
                {
                    img.Dispose();
                }
                img = null;

                if (helpImg != null)
                {
                    helpImg.Dispose();
                }
                helpImg = null;
            }
        }

        /// <summary>
        /// Prepares direct mode. It clears the answer and the cached settings, then caches the
        /// rename clone, the target type and the copy-only flag that ProcessImageDirect reads. A
        /// null list leaves every setting cleared, so names pass through unchanged.
        /// </summary>
        public void InitialDirect(List<Task> taskList)
        {
            try
            {
                this.howToProcess.Method = ProcessMethod.NO_ACTION;
                this.directDestFile = "";
                this.directChgNameTask = null;
                this.directFileType = null;
                this.directIsJustCopyFile = false;
                
                if (taskList != null)
                {
                    for (int i = 0; i < taskList.Count; i++)
                    {
                        switch (taskList[i].Type)
                        {
                            case TaskType.CHANGE_FILE_NAME:
                                this.directChgNameTask = ((ChangeFileName)taskList[i]).Clone();
                                break;

                            case TaskType.CHANGE_FILE_TYPE:
                                this.directFileType = ((TransFormat)taskList[i]).FileFormat;
                                break;

                            // Text tasks are reset here once per direct run, whereas the batch
                            // loop resets them on its first picture.
                            case TaskType.ADD_TEXT:
                                ((InsertText) taskList[i]).ResetUsedCount();
                                break;
                        }
                    }

                    try
                    {
                        // Same rule as in the batch loop: a single rename task means copy or move
                        // instead of re-encoding.
                        if (taskList.Count == 1 && taskList[0].Type == TaskType.CHANGE_FILE_NAME)
                        {
                            this.directIsJustCopyFile = true; //当只有改变文件名时
                        }
                        else
                        {
                            this.directIsJustCopyFile = false;
                        }
                    }
                    catch (Exception)
                    {
                        this.directIsJustCopyFile = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Processes one picture synchronously on the caller's thread with the same steps as one
        /// batch iteration. It does not touch the worker count, stopEvent, Started or Stoped. The
        /// rename and type settings come from the list given to InitialDirect, while the pixel
        /// steps come from this call's taskList.
        /// </summary>
        public void ProcessImageDirect(ImageFile img, List<Task> taskList)
        {
            Image processedImg = null;
            Bitmap helpImg = null;
            try
            {
                Task task = null;

                // A null picture, a null list or a pending stop request makes the call a no-op
                // with no progress event.
                if (img != null && taskList != null && !this.isStop)
                {
                    try
                    {
                        
                        processedImg = ImageProcess.FromFile(img.FullName);

                        if (this.isCover == true)
                        {
                            // As in the batch loop, the original is deleted only once its result
                            // is saved.
                            // The destination is kept in a field, so it holds the last file's path
                            // after the call returns.
                            this.directDestFile = Path.Combine(Path.GetDirectoryName(img.FullName), this.GetDestFileName(img.FileName, this.directFileType, this.directChgNameTask));
                        }
                        else
                        {
                            // Non-cover mode writes into destDir, so destDir must be set before
                            // direct calls.
                            this.directDestFile = Path.Combine(this.destDir, this.GetDestFileName(img.FileName, this.directFileType, this.directChgNameTask));
                        }

                        // Tasks are applied in list order, and each one replaces processedImg with
                        // its result.
                        for (int j = 0; j < taskList.Count; j++)
                        {
                            task = taskList[j];
                            switch (task.Type)
                            {
                                case TaskType.CHANGE_FILE_NAME:
                                    break;

                                case TaskType.CHANGE_SIZE:
                                    processedImg = ((ChangeSize)task).ResizeImage(processedImg);
                                    break;

                                case TaskType.CHANGE_FILE_TYPE:
                                    processedImg = ((TransFormat)task).FormatImage(processedImg);
                                    break;

                                case TaskType.ADD_IMAGE:
                                    processedImg = ((InsertImage)task).AddImage(processedImg);
                                    break;

                                case TaskType.ADD_BACKGROUND:
                                    processedImg = ((InsertBackground)task).AddBackground(processedImg);//添加背景的关键代码
                                    break;

                                // No reset is done here. InitialDirect has already reset the text
                                // tasks for this run.
                                case TaskType.ADD_TEXT:
                                    InsertText insertTextTask = (InsertText)task;

                                    processedImg = insertTextTask.AddText(processedImg, img.FileName);
                                    break;

                                case TaskType.CHANGE_GRAY:
                                    processedImg = ((ChangeGray)task).SetGray(processedImg);
                                    break;

                                case TaskType.CHANGE_NOR:
                                    processedImg = ((ChangeNor)task).SetNor(processedImg);
                                    break;

                                case TaskType.ROTATE_FLIP:
                                    processedImg = ((Rotate)task).RotateFlip(processedImg);
                                    break;

                                case TaskType.CLIP:
                                    processedImg = ((Clip)task).ClipImage(processedImg);
                                    break;

                                case TaskType.WRAP_BORDER:
                                    processedImg = ((WrapBorder)task).AddBorder(processedImg);
                                    break;
                            }
                        }

                        helpImg = ImageProcess.WrapBitmap(processedImg);

                        // Same prompt rule as the batch loop, applied to the cached destination
                        // and copy-only flag.
                        if (File.Exists(this.directDestFile) == true && !(this.isCover == true && this.directIsJustCopyFile == false && IsSamePath(img.FullName, this.directDestFile)))
                        {
                            // Shares the lock and the answer object with the batch worker, so a
                            // "to all" answer given in one mode also applies to the other.
                            lock (this.pMethodLock)
                            {
                                this.howToProcess.Msg = "文件已存在，是否覆盖？\r\n" + this.directDestFile;
                                // Raises the event for NO_ACTION and the "current" answers. A
                                // stored NO_TO_ALL or YES_TO_ALL is reused without asking.
                                switch (this.howToProcess.Method)
                                {
                                    case ProcessMethod.NO_ACTION:
                                        OnHowToProcess(this.howToProcess);
                                        break;

                                    case ProcessMethod.NO_TO_CURRENT:
                                        OnHowToProcess(this.howToProcess);
                                        break;

                                    case ProcessMethod.YES_TO_CURRENT:
                                        OnHowToProcess(this.howToProcess);
                                        break;

                                    case ProcessMethod.NO_TO_ALL:
                                        break;
                                }

                                // Only a yes answer writes. The other answers skip the picture
                                // without any progress event.
                                switch (this.howToProcess.Method)
                                {
                                    case ProcessMethod.YES_TO_ALL:
                                    case ProcessMethod.YES_TO_CURRENT:
                                        if (this.directIsJustCopyFile == true)
                                        {
                                            if (img.FullName != this.directDestFile)
                                            {
                                                if (this.isCover)
                                                {
                                                    // Cover mode with rename only moves the source. If
                                                    // the destination exists, File.Move throws and the
                                                    // failure is reported below.
                                                    File.Move(img.FullName, this.directDestFile);
                                                }
                                                else
                                                {
                                                    File.Copy(img.FullName, this.directDestFile, true);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            helpImg.Save(this.directDestFile, processedImg.RawFormat);
                                            DeleteCoveredSource(img.FullName, this.directDestFile);
                                        }
                                        OnProgressUpdated(new ProcessEventArgs(true, ""));
                                        break;

                                    case ProcessMethod.NO_ACTION:
                                        break;

                                    case ProcessMethod.NO_TO_CURRENT:
                                        break;

                                    case ProcessMethod.NO_TO_ALL:
                                        break;
                                }
                            }
                        }
                        else
                        {
                            if (this.directIsJustCopyFile == true)
                            {
                                if (img.FullName != this.directDestFile)
                                {
                                    if (this.isCover)
                                    {
                                        File.Move(img.FullName, this.directDestFile);
                                    }
                                    else
                                    {
                                        File.Copy(img.FullName, this.directDestFile, true);
                                    }
                                }
                            }
                            else
                            {
                                // The save happens before the source is deleted, so if the save
                                // fails the original is kept.
                                helpImg.Save(this.directDestFile, processedImg.RawFormat);
                                DeleteCoveredSource(img.FullName, this.directDestFile);
                            }
                            OnProgressUpdated(new ProcessEventArgs(true, ""));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported through ProgressUpdated and the exception does not
                        // reach the caller.
                        OnProgressUpdated(new ProcessEventArgs(false, ex.Message));
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Frees this call's image and wrapper on every exit path, because nothing is kept
                // between direct calls except the cached fields.
                if (processedImg != null)
                {
                    processedImg.Dispose();
                }
                processedImg = null;

                if (helpImg != null)
                {
                    helpImg.Dispose();
                }
                helpImg = null;
            }

        }
        
    }
}
