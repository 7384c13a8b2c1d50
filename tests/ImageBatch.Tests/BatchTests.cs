/*
 * Runs ImageBatchProcess on real pictures in fresh temporary folders and checks the files left
 * behind. Tests attach handlers before Start and wait for Stoped, because results arrive only
 * through events. The one-by-one tests call InitialDirect once per series, then ProcessImageDirect
 * once per file. Every source is a 40 by 20 solid red picture, so the pixel at (5,5) shows which
 * steps ran.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using ComImgProc;
using Xunit;

namespace ImageBatch.Tests
{
    /// <summary>
    /// ImageBatchProcess over files on disk: the batch run (job 12) and the one-by-one run (job 13).
    /// </summary>
    public class BatchTests
    {
        /// <summary>
        /// Adds the GetImageFile result without checking it, so every name passed in must be a
        /// picture that RedPictures wrote into dir.
        /// </summary>
        private static List<ImageFile> Files(string dir, params string[] names)
        {
            List<ImageFile> files = new List<ImageFile>();
            foreach (string name in names)
            {
                files.Add(ImageProcess.GetImageFile(Path.Combine(dir, name)));
            }
            return files;
        }

        /// <summary>
        /// Creates a new folder holding one 40 by 20 solid red picture per name and returns the
        /// folder's path.
        /// </summary>
        private static string RedPictures(params string[] names)
        {
            string dir = TestImages.NewDir();
            foreach (string name in names)
            {
                TestImages.SaveSolid(dir, name, 40, 20, Color.Red);
            }
            return dir;
        }

        /// <summary>
        /// Starts the batch and waits for Stoped; gives the ProgressUpdated results in order.
        /// </summary>
        private static List<ProcessEventArgs> Run(ImageBatchProcess proc)
        {
            // Subscribes before Start so no result is missed; entries keep event order, one for
            // each picture actually processed.
            List<ProcessEventArgs> results = new List<ProcessEventArgs>();
            ManualResetEvent done = new ManualResetEvent(false);
            proc.ProgressUpdated += (s, e) => results.Add(e);
            proc.Stoped += (s, e) => done.Set();
            proc.Start();
            // Fails after 30 seconds instead of hanging; the stopped and all-skipped runs below
            // must still raise Stoped.
            Assert.True(done.WaitOne(30000), "Stoped was not raised");
            return results;
        }

        [Fact]
        public void Start_ProcessesTheListIntoTheFolderWithNewNamesAndFormat()
        {
            // Rename settings give prefix out, separator _ and numbers from 1 without brackets,
            // and TransFormat adds the bmp extension, so the names are out_1.bmp and out_2.bmp in
            // list order.
            string src = RedPictures("a.png", "b.png");
            string dest = TestImages.NewDir();
            int total = -1;
            ImageBatchProcess proc = new ImageBatchProcess
            {
                SrcImgList = Files(src, "a.png", "b.png"),
                TaskList = new List<Task> { new ChangeNor(), new TransFormat { FileFormat = "bmp" }, new ChangeFileName { Prefix = "out", SplitChar = "_", FirstNum = 1, AutoTail = AutoTailType.NUM_WITH_NO_BRACKET } },
                DestDir = dest
            };
            proc.Started += (s, e) => total = e.Total;

            List<ProcessEventArgs> results = Run(proc);

            Assert.Equal(2, total);
            Assert.Equal(2, results.Count);
            Assert.All(results, r => Assert.True(r.IsOk, r.Msg));
            string[] written = Directory.GetFiles(dest);
            // GetFiles promises no order, so the list is sorted before comparing.
            System.Array.Sort(written);
            Assert.Equal(new[] { Path.Combine(dest, "out_1.bmp"), Path.Combine(dest, "out_2.bmp") }, written);
            // The expected cyan (0,255,255) is red (255,0,0) with each channel subtracted from
            // 255.
            Assert.Equal(Color.Cyan.ToArgb(), TestImages.PixelOfFile(Path.Combine(dest, "out_2.bmp"), 5, 5).ToArgb());
            // Checks that the content, not just the extension, is BMP.
            Assert.Equal("Bmp", ImageFormatName(Path.Combine(dest, "out_1.bmp")));
            Assert.Equal(Color.Red.ToArgb(), TestImages.PixelOfFile(Path.Combine(src, "a.png"), 5, 5).ToArgb());
        }

        /// <summary>
        /// The using block releases the file before it is read again; the converter gives format
        /// names such as Bmp or Jpeg.
        /// </summary>
        private static string ImageFormatName(string path)
        {
            using (Image img = Image.FromFile(path))
            {
                return new System.Drawing.ImageFormatConverter().ConvertToString(img.RawFormat);
            }
        }

        /// <summary>
        /// With IsCover the output stays in the source folder and DestDir is empty. With no format
        /// step the file keeps the name a.png; with bmp, a.bmp replaces the png. Either way exactly
        /// one file remains.
        /// </summary>
        [Theory]
        [InlineData(null, "a.png")]
        [InlineData("bmp", "a.bmp")]
        public void Start_OverTheOriginalsReplacesEachFileInItsOwnFolder(string format, string result)
        {
            string src = RedPictures("a.png");
            bool asked = false;
            List<Task> tasks = new List<Task> { new ChangeNor() };
            if (format != null)
            {
                tasks.Add(new TransFormat { FileFormat = format });
            }
            ImageBatchProcess proc = new ImageBatchProcess { SrcImgList = Files(src, "a.png"), TaskList = tasks, DestDir = "", IsCover = true };
            proc.HowToProcess += (s, e) => asked = true;

            List<ProcessEventArgs> results = Run(proc);

            Assert.True(results[0].IsOk, results[0].Msg);
            // Covering never raises HowToProcess, even though the target name already exists.
            Assert.False(asked);
            Assert.Equal(new[] { Path.Combine(src, result) }, Directory.GetFiles(src));
            Assert.Equal(Color.Cyan.ToArgb(), TestImages.PixelOfFile(Path.Combine(src, result), 5, 5).ToArgb());
        }

        [Fact]
        public void OverTheOriginals_APictureWhoseTasksFailIsKept()
        {
            string src = RedPictures("a.png", "b.png");
            // A background step with no background picture gives no result.
            List<Task> tasks = new List<Task> { new InsertBackground() };
            // a.png goes through Start and b.png through the one-by-one path, both with a failing
            // step; neither original may change.
            ImageBatchProcess proc = new ImageBatchProcess { SrcImgList = Files(src, "a.png"), TaskList = tasks, DestDir = "", IsCover = true };

            Assert.False(Run(proc)[0].IsOk);
            // The one-by-one path is prepared with InitialDirect before ProcessImageDirect.
            proc.InitialDirect(tasks);
            proc.ProcessImageDirect(ImageProcess.GetImageFile(Path.Combine(src, "b.png")), tasks);

            Assert.Equal(Color.Red.ToArgb(), TestImages.PixelOfFile(Path.Combine(src, "a.png"), 5, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), TestImages.PixelOfFile(Path.Combine(src, "b.png"), 5, 5).ToArgb());
        }

        /// <summary>
        /// Three blue pictures with the same names already exist in dest. A to-all answer is asked
        /// once and reused; a to-current answer is asked for each of the three. Skipped pictures
        /// raise no ProgressUpdated, so the result count is 3 or 0.
        /// </summary>
        [Theory]
        [InlineData(ProcessMethod.YES_TO_ALL, 1, true)]
        [InlineData(ProcessMethod.YES_TO_CURRENT, 3, true)]
        [InlineData(ProcessMethod.NO_TO_ALL, 1, false)]
        [InlineData(ProcessMethod.NO_TO_CURRENT, 3, false)]
        public void Start_AsksBeforeOverwritingAndKeepsTheToAllAnswers(ProcessMethod answer, int expectedAsks, bool overwritten)
        {
            string src = RedPictures("a.png", "b.png", "c.png");
            string dest = TestImages.NewDir();
            foreach (string name in new[] { "a.png", "b.png", "c.png" })
            {
                TestImages.SaveSolid(dest, name, 40, 20, Color.Blue);
            }
            int asks = 0;
            ImageBatchProcess proc = new ImageBatchProcess { SrcImgList = Files(src, "a.png", "b.png", "c.png"), TaskList = new List<Task> { new ChangeGray() }, DestDir = dest };
            proc.HowToProcess += (s, e) =>
            {
                asks++;
                // The question's text names the target folder.
                Assert.Contains(dest, e.Msg);
                e.Method = answer;
            };

            List<ProcessEventArgs> results = Run(proc);

            Assert.Equal(expectedAsks, asks);
            Assert.Equal(overwritten ? 3 : 0, results.Count);
            foreach (string file in Directory.GetFiles(dest))
            {
                Color pixel = TestImages.PixelOfFile(file, 5, 5);
                // Overwritten files have equal red, green and blue, while untouched blue (0,0,255)
                // does not.
                Assert.Equal(overwritten, pixel.R == pixel.G && pixel.G == pixel.B);
            }
        }

        /// <summary>
        /// A rename-only run copies the bytes unchanged. Separator -, first number 7 padded to
        /// three digits and bracketed, plus the source extension, give new-(007).png. Without
        /// IsCover it is a copy in DestDir and a.png remains; with IsCover a.png is renamed in
        /// place.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Start_RenameOnlyCopiesIntoTheFolderOrMovesTheOriginal(bool cover)
        {
            string src = RedPictures("a.png");
            string dest = TestImages.NewDir();
            ImageBatchProcess proc = new ImageBatchProcess
            {
                SrcImgList = Files(src, "a.png"),
                TaskList = new List<Task> { new ChangeFileName { Prefix = "new", SplitChar = "-", FirstNum = 7, BitNum = 3, AutoTail = AutoTailType.NUM_WITH_BRACKET } },
                DestDir = dest,
                IsCover = cover
            };
            byte[] original = File.ReadAllBytes(Path.Combine(src, "a.png"));

            Assert.True(Run(proc)[0].IsOk);

            string renamed = Path.Combine(cover ? src : dest, "new-(007).png");
            Assert.Equal(original, File.ReadAllBytes(renamed));
            Assert.Equal(!cover, File.Exists(Path.Combine(src, "a.png")));
        }

        [Fact]
        public void Stop_EndsTheRunBeforeTheNextPicture()
        {
            string src = RedPictures("a.png", "b.png");
            string dest = TestImages.NewDir();
            ImageBatchProcess proc = new ImageBatchProcess { SrcImgList = Files(src, "a.png", "b.png"), TaskList = new List<Task> { new ChangeGray() }, DestDir = dest };
            // Stop is called before any picture is done; the run must still raise Stoped, yet
            // produce no results and no files.
            proc.Started += (s, e) => proc.Stop();

            Assert.Empty(Run(proc));
            Assert.Empty(Directory.GetFiles(dest));
        }

        [Fact]
        public void ProcessImageDirect_RunsOneFileAtATimeWithTheRenameSequenceGoingOn()
        {
            string src = RedPictures("a.png", "b.png");
            string dest = TestImages.NewDir();
            // With an empty separator and no digit count, numbering continues across calls:
            // d1.jpg, then d2.jpg.
            List<Task> tasks = new List<Task> { new ChangeNor(), new TransFormat { FileFormat = "jpg" }, new ChangeFileName { Prefix = "d", SplitChar = "", FirstNum = 1, AutoTail = AutoTailType.NUM_WITH_NO_BRACKET } };
            ImageBatchProcess proc = new ImageBatchProcess { DestDir = dest };
            List<ProcessEventArgs> results = new List<ProcessEventArgs>();
            proc.ProgressUpdated += (s, e) => results.Add(e);

            proc.InitialDirect(tasks);
            proc.ProcessImageDirect(ImageProcess.GetImageFile(Path.Combine(src, "a.png")), tasks);
            proc.ProcessImageDirect(ImageProcess.GetImageFile(Path.Combine(src, "b.png")), tasks);

            Assert.Equal(2, results.Count);
            Assert.All(results, r => Assert.True(r.IsOk, r.Msg));
            Assert.True(File.Exists(Path.Combine(dest, "d1.jpg")));
            Assert.Equal("Jpeg", ImageFormatName(Path.Combine(dest, "d2.jpg")));

            // A new series starts the names again.
            proc.InitialDirect(tasks);
            // The restarted series targets d1.jpg again, which exists, so HowToProcess is asked.
            // NO_TO_CURRENT skips the picture and the folder still holds two files.
            proc.HowToProcess += (s, e) => e.Method = ProcessMethod.NO_TO_CURRENT;
            proc.ProcessImageDirect(ImageProcess.GetImageFile(Path.Combine(src, "a.png")), tasks);
            Assert.Equal(2, Directory.GetFiles(dest).Length);
        }
    }
}
