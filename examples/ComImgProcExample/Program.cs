/*
 * Command-line batch run over the files directly inside the first argument's folder. Each file
 * that GetImageFile accepts is queued, then the five tasks run in list order on every picture, and
 * results are written to the second argument's folder. The batch reports through events, so the
 * main thread blocks on a ManualResetEvent until the Stoped handler sets it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ComImgProc;

namespace ComImgProcExample
{
    /// <summary>
    /// 用法：mono ComImgProcExample.exe SRC_DIR DEST_DIR
    /// 把 SRC_DIR 中的图片缩小一半、灰度化、加边框、转为 png 并按序号改名，写入 DEST_DIR。
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            List<ImageFile> images = new List<ImageFile>();
            foreach (string file in Directory.GetFiles(args[0]))
            {
                ImageFile img = ImageProcess.GetImageFile(file);
                // Files for which GetImageFile returns null are skipped rather than queued.
                if (img != null)
                {
                    images.Add(img);
                }
            }
            Directory.CreateDirectory(args[1]);

            ImageBatchProcess batch = new ImageBatchProcess();
            batch.SrcImgList = images;
            batch.TaskList = new List<Task>
            {
                new ChangeSize { IsUsePercent = true, WidthPercent = 0.5f, HeightPercent = 0.5f },
                new ChangeGray(),
                new WrapBorder { BorderWidth = 4 },
                new TransFormat { FileFormat = "png" },
                new ChangeFileName { Prefix = "photo", SplitChar = "_", FirstNum = 1, BitNum = 3, AutoTail = AutoTailType.NUM_WITH_NO_BRACKET }
            };
            batch.DestDir = args[1];

            ManualResetEvent done = new ManualResetEvent(false);
            batch.Started += (s, e) => Console.WriteLine("共 {0} 张图片", e.Total);
            batch.ProgressUpdated += (s, e) => Console.WriteLine(e.IsOk ? "完成一张" : "失败：" + e.Msg);
            batch.Stoped += (s, e) => done.Set();
            batch.Start();
            // There is no timeout here, so a run that never raises Stoped hangs at this line.
            done.WaitOne();
            Console.WriteLine("结束");
        }
    }
}
