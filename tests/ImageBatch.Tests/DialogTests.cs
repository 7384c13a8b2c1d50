/*
 * Builds the program's dialogs directly, sets their public properties and finds named controls
 * through Controls.Find. The preview a dialog shows is then compared with what a task built from
 * that dialog draws. MainForm.CurrentImage is static and shared, and it is set before each preview
 * dialog is created. The folder-run test reaches private members of DirectProcessDlg by reflection
 * and pumps messages itself while a worker thread runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ComImgProc;
using ImageBatch.Tasks;
using Xunit;

namespace ImageBatch.Tests
{
    /// <summary>
    /// The program's dialogs, shown without a modal loop (the tests run under Xvfb).
    /// </summary>
    public class DialogTests
    {
        private static PictureBox Preview(Form dlg)
        {
            // Searches nested controls by name; indexing throws if the dialog has no pbPreview.
            return (PictureBox)dlg.Controls.Find("pbPreview", true)[0];
        }

        [Fact]
        public void TAddText_TaskFromTheDialogDrawsWhatThePreviewShowed()
        {
            MainForm.CurrentImage = TestImages.Solid(300, 120, Color.White);
            TAddText dlg = new TAddText();
            dlg.TextInfo = "Hello";
            dlg.TextFont = new Font("DejaVu Sans", 20, FontStyle.Bold);
            dlg.TextColor = Color.Red;
            dlg.PosType = PositionType.RELATIVE;
            dlg.RelativePos = NinePosition.BOTTOM_RIGHT;
            dlg.IsAddSuffix = true;
            dlg.FirstNum = 4;
            dlg.BitNum = 2;
            dlg.AutoTail = AutoTailType.NUM_WITH_BRACKET;
            dlg.Show();
            try
            {
                InsertText task = new InsertText();
                MainForm.SetInsertText(dlg, task);

                // Draws on a clone so CurrentImage stays the untouched original for the comparison
                // that follows.
                Image drawn = task.AddText((Image)MainForm.CurrentImage.Clone(), "文件名");
                Assert.False(TestImages.SamePixels(MainForm.CurrentImage, drawn));
                Assert.True(TestImages.SamePixels(Preview(dlg).Image, drawn));
                Assert.Equal(PositionType.RELATIVE, task.PosType);
                Assert.Equal(AutoTailType.NUM_WITH_BRACKET, task.AutoTail);
            }
            finally
            {
                dlg.Close();
            }
        }

        [Fact]
        public void TAddBackground_TaskFromTheDialogDrawsWhatThePreviewShowed()
        {
            // The 60 by 40 red picture placed bottom right on the 100 by 80 blue background covers
            // x 40 to 99 and y 40 to 79. So (90,70) is red and (10,10) is blue.
            MainForm.CurrentImage = TestImages.Solid(60, 40, Color.Red);
            string back = TestImages.SaveSolid(TestImages.NewDir(), "back.png", 100, 100, Color.Blue);
            TAddBackground dlg = new TAddBackground();
            dlg.BackImagePath = back;
            dlg.BackImageWidth = 100;
            dlg.BackImageHeight = 80;
            dlg.PosType = PositionType.RELATIVE;
            dlg.RelativePos = NinePosition.BOTTOM_RIGHT;
            dlg.Show();
            try
            {
                InsertBackground task = new InsertBackground();
                MainForm.SetInsertBackground(dlg, task);

                Image drawn = task.AddBackground((Image)MainForm.CurrentImage.Clone());
                Assert.Equal(new Size(100, 80), drawn.Size);
                Assert.Equal(Color.Red.ToArgb(), TestImages.Pixel(drawn, 90, 70).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), TestImages.Pixel(drawn, 10, 10).ToArgb());
                Assert.True(TestImages.SamePixels(Preview(dlg).Image, drawn));

                // Each edit refreshes the preview and releases the pictures it replaces.
                Image shown = Preview(dlg).Image;
                Image backShown = ((PictureBox)dlg.Controls.Find("picBackImage", true)[0]).Image;
                dlg.Controls.Find("tbDestHeight", true)[0].Text = "90";
                Assert.Equal(new Size(100, 90), Preview(dlg).Image.Size);
                // System.Drawing throws ArgumentException when a disposed Image's Width is read,
                // so this proves the old preview and background were released.
                Assert.Throws<ArgumentException>(() => shown.Width);
                Assert.Throws<ArgumentException>(() => backShown.Width);
            }
            finally
            {
                dlg.Close();
            }
        }

        [Fact]
        public void DirectProcessDlg_FolderRunStopsAtTheTrialCapOverSubfolders()
        {
            string src = TestImages.NewDir();
            string dest = TestImages.NewDir();
            // The pictures are written only into three subfolders of 12, 2 and 2, 16 in all, so
            // the run has to walk into them.
            int[] counts = { 12, 2, 2 };
            for (int d = 0; d < counts.Length; d++)
            {
                string sub = Directory.CreateDirectory(Path.Combine(src, "s" + (d + 1))).FullName;
                for (int n = 0; n < counts[d]; n++)
                {
                    TestImages.SaveSolid(sub, "s" + (d + 1) + "_" + n + ".png", 20, 10, Color.Red);
                }
            }
            DirectProcessDlg dlg = new DirectProcessDlg();
            dlg.TaskList = new List<Task> { new ChangeNor() };
            dlg.Show();
            // Finish asks whether to open the folder: its message box is closed, which answers no.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            // A Forms timer ticks only while messages are pumped, which the DoEvents loop below
            // does; each tick closes every form except the dialog.
            closer.Tick += (s, e) =>
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    if (Application.OpenForms[i] != dlg)
                    {
                        Application.OpenForms[i].Close();
                    }
                }
            };
            closer.Start();
            try
            {
                // As btChooseDir_Click starts a run into a folder.
                BindingFlags priv = BindingFlags.Instance | BindingFlags.NonPublic;
                // imgProc and TryToDirectProcessDir are private, so these names must match the
                // dialog's members exactly.
                ImageBatchProcess proc = (ImageBatchProcess)typeof(DirectProcessDlg).GetField("imgProc", priv).GetValue(dlg);
                proc.TaskList = dlg.TaskList;
                proc.DestDir = dest;
                proc.IsCover = false;
                Thread thr = new Thread((ParameterizedThreadStart)typeof(DirectProcessDlg).GetMethod("TryToDirectProcessDir", priv).CreateDelegate(typeof(ParameterizedThreadStart), dlg));
                // As a background thread, a hung worker cannot keep the test process alive.
                thr.IsBackground = true;
                thr.Start(src);
                DateTime end = DateTime.Now.AddSeconds(60);
                // Pumps messages so the dialog and the closing timer work while the worker runs,
                // for up to 60 seconds.
                while (thr.IsAlive && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                Assert.False(thr.IsAlive, "the run did not finish");
                // Exactly TrialMaxCount files land in the single destination folder, counted
                // across all subfolders.
                Assert.Equal(MainForm.TrialMaxCount, Directory.GetFiles(dest).Length);
            }
            finally
            {
                closer.Stop();
                dlg.Close();
            }
        }

        /// <summary>
        /// Each of the four buttons sets Result to its own answer and hides the dialog;
        /// PerformClick fires the click as a user would.
        /// </summary>
        [Theory]
        [InlineData("btYes", ProcessMethod.YES_TO_CURRENT)]
        [InlineData("btYesToAll", ProcessMethod.YES_TO_ALL)]
        [InlineData("btNo", ProcessMethod.NO_TO_CURRENT)]
        [InlineData("btNoToAll", ProcessMethod.NO_TO_ALL)]
        public void HowToProcessDlg_EachButtonAnswersAndCloses(string button, ProcessMethod expected)
        {
            HowToProcessDlg dlg = new HowToProcessDlg();
            dlg.Info = "文件已存在，是否覆盖？";
            dlg.Show();
            ((Button)dlg.Controls.Find(button, true)[0]).PerformClick();
            Assert.Equal(expected, dlg.Result);
            Assert.False(dlg.Visible);
        }
    }
}
