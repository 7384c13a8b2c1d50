/*
 * Checks the library's image tasks by building small pictures with TestImages, running one task on
 * each and reading back the result's size or sampled pixels. Expected values are worked out by
 * hand from the input size, colours and settings, so each assertion is also a worked example of
 * the task's arithmetic. The naming tasks keep a use counter between calls: GetNextNewName and
 * AddText advance it, while Clone and ResetUsedCount restart it, so the order of calls in those
 * tests matters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ComImgProc;
using Xunit;

namespace ImageBatch.Tests
{
    /// <summary>
    /// The library's task classes (jobs 1 to 11), each read back from the picture it returns.
    /// </summary>
    public class TaskTests
    {
        [Fact]
        public void ChangeSize_ByPercent_ScalesBothSides()
        {
            // Width and height percents apply separately, so a 40 by 20 picture at 0.5 and 2
            // becomes 20 by 40 and the aspect ratio is not kept.
            ChangeSize task = new ChangeSize { IsUsePercent = true, WidthPercent = 0.5f, HeightPercent = 2f };
            Image result = task.ResizeImage(TestImages.Solid(40, 20, Color.Red));
            Assert.Equal(new Size(20, 40), result.Size);

            // The library's percent overload keeps the ratio that fits both sides, or takes the
            // preset size.
            Assert.Equal(new Size(10, 5), ImageProcess.ResizeImage(TestImages.Solid(40, 20, Color.Red), new Size(10, 10), true).Size);
            // With false the preset size is used as given, so 40 by 20 becomes 30 by 70; with
            // true, as on the line above, it scales by the smaller factor, min(10/40, 10/20) =
            // 0.25, giving 10 by 5.
            Assert.Equal(new Size(30, 70), ImageProcess.ResizeImage(TestImages.Solid(40, 20, Color.Red), new Size(30, 70), false).Size);
        }

        /// <summary>
        /// On a 40 by 20 source: without keeping the ratio the size is 30 by 70; keep type 0 fixes
        /// the width at 30 and scales the height 20 by 30/40 to 15; type 1 fixes the height at 70
        /// and scales the width 40 by 70/20 to 140; type 5 is neither.
        /// </summary>
        [Theory]
        [InlineData(false, 0, 30, 70, 30, 70)]
        [InlineData(true, 0, 30, 70, 30, 15)]
        [InlineData(true, 1, 30, 70, 140, 70)]
        [InlineData(true, 5, 30, 70, 0, 0)]
        public void ChangeSize_ToSize_KeepsRatioByWidthOrHeight(bool keep, int keepType, int width, int height, int expectedWidth, int expectedHeight)
        {
            ChangeSize task = new ChangeSize { IsKeepSrcPercent = keep, KeepSrcPercentType = keepType, Width = width, Height = height };
            // An expected width of 0 marks the row that should throw rather than return a picture.
            if (expectedWidth == 0)
            {
                // Neither keep type: a 0 by 0 size is passed on and the bitmap cannot be made.
                Assert.ThrowsAny<Exception>(() => task.ResizeImage(TestImages.Solid(40, 20, Color.Red)));
                return;
            }
            Image result = task.ResizeImage(TestImages.Solid(40, 20, Color.Red));
            Assert.Equal(new Size(expectedWidth, expectedHeight), result.Size);
        }

        /// <summary>
        /// The format name is matched regardless of case, as the uppercase JPG row shows, and jpg
        /// selects the Jpeg encoder.
        /// </summary>
        [Theory]
        [InlineData("png", "Png")]
        [InlineData("bmp", "Bmp")]
        [InlineData("gif", "Gif")]
        [InlineData("tiff", "Tiff")]
        [InlineData("JPG", "Jpeg")]
        public void TransFormat_EncodesToTheChosenFormat(string format, string expected)
        {
            TransFormat task = new TransFormat { FileFormat = format };
            Image result = task.FormatImage(TestImages.Solid(16, 8, Color.Blue));
            // RawFormat holds the decoded format; since the input comes from PNG, any other name
            // shows the returned picture was re-encoded.
            Assert.Equal(expected, new ImageFormatConverter().ConvertToString(result.RawFormat));
            Assert.Equal(new Size(16, 8), result.Size);
        }

        [Fact]
        public void TransFormat_JpgQualityReachesTheEncoder()
        {
            // Random noise compresses badly, so quality differences show up as large pixel errors,
            // and the fixed seed 7 gives the same picture on every run.
            Bitmap noisy = new Bitmap(64, 64, PixelFormat.Format24bppRgb);
            Random rnd = new Random(7);
            for (int x = 0; x < 64; x++)
            {
                for (int y = 0; y < 64; y++)
                {
                    noisy.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
                }
            }
            // Each encode gets its own clone, keeping noisy as the reference that Error compares
            // against.
            Image low = new TransFormat { FileFormat = "jpg", JpgQuality = 5 }.FormatImage((Image)noisy.Clone());
            Image high = new TransFormat { FileFormat = "jpg", JpgQuality = 100 }.FormatImage((Image)noisy.Clone());
            // Integer arithmetic: the low-quality error must exceed 1.2 times the high-quality
            // one, e.g. a high error of 1000 needs more than 1200. The largest possible sum,
            // 64*64*765, times 6 fits easily in a long.
            Assert.True(Error(noisy, low) > Error(noisy, high) * 6 / 5);
        }

        /// <summary>
        /// Sums the absolute red, green and blue differences over a's pixels: 0 for identical
        /// pictures, at most 765 per pixel. Alpha is ignored, and b must be at least as large as a
        /// or GetPixel throws.
        /// </summary>
        private static long Error(Bitmap a, Image b)
        {
            long sum = 0;
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    Color p = a.GetPixel(x, y);
                    Color q = TestImages.Pixel(b, x, y);
                    sum += Math.Abs(p.R - q.R) + Math.Abs(p.G - q.G) + Math.Abs(p.B - q.B);
                }
            }
            return sum;
        }

        /// <summary>
        /// IcoSize is a width*height string, and the icon comes out square at that side. With no
        /// size the task returns null.
        /// </summary>
        [Theory]
        [InlineData("32*32", 32)]
        [InlineData("128*128", 128)]
        [InlineData(null, 0)]
        public void TransFormat_IcoTakesItsSizeFromIcoSize(string icoSize, int expected)
        {
            TransFormat task = new TransFormat { FileFormat = "ico", IcoSize = icoSize };
            Image result = task.FormatImage(TestImages.Solid(40, 20, Color.Red));
            if (expected == 0)
            {
                Assert.Null(result);
            }
            else
            {
                Assert.Equal(new Size(expected, expected), result.Size);
            }
        }

        [Fact]
        public void ChangeFileName_NumbersNamesWithAndWithoutBrackets()
        {
            // A name is Prefix, then SplitChar, then the counter padded to BitNum digits, so
            // FirstNum 8 gives img_08.
            ChangeFileName task = new ChangeFileName { Prefix = "img", SplitChar = "_", FirstNum = 8, BitNum = 2, AutoTail = AutoTailType.NUM_WITH_NO_BRACKET };
            Assert.Equal("img_08", task.GetNextNewName());
            Assert.Equal("img_09", task.GetNextNewName());
            // Changing the tail style mid-run keeps the counter, so the third name is 10 in
            // brackets.
            task.AutoTail = AutoTailType.NUM_WITH_BRACKET;
            Assert.Equal("img_(10)", task.GetNextNewName());

            // A clone starts again from FirstNum.
            Assert.Equal("img_(08)", task.Clone().GetNextNewName());
            task.ResetUsedCount();
            Assert.Equal("img_(08)", task.GetNextNewName());

            // With IsRadom set, the whole name must parse as a GUID, so the prefix and separator
            // are not part of it.
            task.IsRadom = true;
            Guid guid;
            Assert.True(Guid.TryParse(task.GetNextNewName(), out guid));
        }

        [Fact]
        public void ChangeFileName_RenameCopiesOrMovesAndRefusesToOverwrite()
        {
            string dir = TestImages.NewDir();
            string src = TestImages.SaveSolid(dir, "a.png", 4, 4, Color.Red);
            ChangeFileName task = new ChangeFileName();

            // true copies, so the source stays in place.
            Assert.True(task.Rename(src, Path.Combine(dir, "b.png"), true));
            Assert.True(File.Exists(src));
            // b.png now exists, so the same copy is refused with false rather than overwriting it.
            Assert.False(task.Rename(src, Path.Combine(dir, "b.png"), true));
            // false moves the file, so src is gone afterwards.
            Assert.True(task.Rename(src, Path.Combine(dir, "c.png"), false));
            Assert.False(File.Exists(src));
            // The source was already moved away, so this rename fails with false.
            Assert.False(task.Rename(src, Path.Combine(dir, "d.png"), true));
        }

        private static InsertText Text(string text)
        {
            // The begin and end colours are both black, so the text is one solid colour. A fixed
            // font and size keep the pictures compared in the numbering test rendered alike.
            return new InsertText { Text = text, FontName = "DejaVu Sans", FontSize = 12, ColorBegin = Color.Black, ColorEnd = Color.Black, XPosition = 5, YPosition = 5 };
        }

        [Fact]
        public void InsertText_DrawsAtTheAbsolutePosition()
        {
            // WWW at 12 points drawn at (5,5) falls inside the top-left 60 by 30 box, and the
            // bottom-right quarter stays white.
            Image result = Text("WWW").AddText(TestImages.Solid(200, 100, Color.White), "a.png");
            Assert.True(TestImages.DarkPixels(result, new Rectangle(0, 0, 60, 30)) > 10);
            Assert.Equal(0, TestImages.DarkPixels(result, new Rectangle(100, 50, 100, 50)));
        }

        [Theory]
        [InlineData(NinePosition.TOP_LEFT, 0, 0)]
        [InlineData(NinePosition.TOP_MIDDLE, 1, 0)]
        [InlineData(NinePosition.TOP_RIGHT, 2, 0)]
        [InlineData(NinePosition.MIDDLE_LEFT, 0, 1)]
        [InlineData(NinePosition.CENTER, 1, 1)]
        [InlineData(NinePosition.MIDDLE_RIGHT, 2, 1)]
        [InlineData(NinePosition.BOTTOM_LEFT, 0, 2)]
        [InlineData(NinePosition.BOTTOM_MIDDLE, 1, 2)]
        [InlineData(NinePosition.BOTTOM_RIGHT, 2, 2)]
        public void RelativeAnchors_PutTheMarkInTheirCell(NinePosition position, int column, int row)
        {
            // Each task places a mark at the anchor on a 300 by 300 picture; only the anchor's cell of
            // a 3 by 3 grid holds it.
            InsertText text = Text("WW");
            // Zero offsets leave the anchor alone to decide the position.
            text.XPosition = 0;
            text.YPosition = 0;
            text.PosType = PositionType.RELATIVE;
            text.RelativePos = position;
            AssertOnlyCell(text.AddText(TestImages.Solid(300, 300, Color.White), "a.png"), column, row);

            // A 30 by 30 mark is small enough to fit inside one 100 by 100 cell wherever the
            // anchor puts it.
            InsertImage image = new InsertImage { DestImage = TestImages.Solid(30, 30, Color.Black), DestWidth = 30, DestHeight = 30, PosType = PositionType.RELATIVE, RelativePos = position };
            AssertOnlyCell(image.AddImage(TestImages.Solid(300, 300, Color.White)), column, row);

            // The roles are reversed here: the small black picture is placed on a white 300 by 300
            // background, so the result has the background's size.
            InsertBackground background = new InsertBackground { BackImage = TestImages.Solid(300, 300, Color.White), BackImageWidth = 300, BackImageHeight = 300, PosType = PositionType.RELATIVE, RelativePos = position };
            AssertOnlyCell(background.AddBackground(TestImages.Solid(30, 30, Color.Black)), column, row);

            Clip clip = new Clip { DestWidth = 100, DestHeight = 100, PosType = PositionType.RELATIVE, RelativePos = position };
            Image marked = TestImages.Solid(300, 300, Color.White);
            using (Graphics g = Graphics.FromImage(marked))
            {
                // A 20 by 20 black square goes in the middle of the anchor's cell, e.g. from 240
                // to 260 on both axes for BOTTOM_RIGHT (column 2, row 2).
                g.FillRectangle(Brushes.Black, column * 100 + 40, row * 100 + 40, 20, 20);
            }
            // A 100 by 100 clip holds all 400 dark pixels only if it covers the anchor's cell,
            // e.g. 200 to 300 on both axes for BOTTOM_RIGHT.
            Assert.Equal(400, TestImages.DarkPixels(clip.ClipImage((Image)marked.Clone()), new Rectangle(0, 0, 100, 100)));
        }

        /// <summary>
        /// Splits a 300 by 300 picture into nine 100 by 100 cells and requires dark pixels in the
        /// given cell and none in the other eight. A mark that spills over a cell edge therefore
        /// also fails.
        /// </summary>
        private static void AssertOnlyCell(Image img, int column, int row)
        {
            for (int c = 0; c < 3; c++)
            {
                for (int r = 0; r < 3; r++)
                {
                    int dark = TestImages.DarkPixels(img, new Rectangle(c * 100, r * 100, 100, 100));
                    if (c == column && r == row)
                    {
                        Assert.True(dark > 0, "no mark in its cell");
                    }
                    else
                    {
                        Assert.Equal(0, dark);
                    }
                }
            }
        }

        [Fact]
        public void InsertText_AddsFileNameTimeStampsAndNumbering()
        {
            // A fixed start time makes the drawn time stamp predictable.
            DateTime start = new DateTime(2020, 1, 2, 3, 4, 5);
            InsertText task = Text("A");
            task.IsAddFileName = true;
            task.IsAddTime = true;
            task.InitialTime = start;
            // Each call advances the stamp by TsSecond. With the random range from 0 to 0, the
            // test expects a step of exactly 60 seconds, so the second stamp is one minute later.
            task.TsSecond = 60;
            task.RandomBegin = 0;
            task.RandomEnd = 0;
            task.IsAddSuffix = true;
            task.AutoTail = AutoTailType.NUM_WITH_BRACKET;
            task.FirstNum = 3;
            task.BitNum = 2;

            // Both calls run on the same task, so the second call gets the next number and the
            // next time stamp.
            Image first = task.AddText(TestImages.Solid(400, 40, Color.White), "pic.jpg");
            Image second = task.AddText(TestImages.Solid(400, 40, Color.White), "pic.jpg");

            // The expected text is the fixed Text, then the file name without its extension, then
            // the stamp, then the bracketed two-digit number. Drawing that text directly must
            // match the task's output pixel for pixel.
            Image expectFirst = Text("Apic2020-01-02 03:04:05(03)").AddText(TestImages.Solid(400, 40, Color.White), "x");
            Image expectSecond = Text("Apic2020-01-02 03:05:05(04)").AddText(TestImages.Solid(400, 40, Color.White), "x");
            Assert.True(TestImages.SamePixels(expectFirst, first));
            Assert.True(TestImages.SamePixels(expectSecond, second));

            // The reset restarts both the number and the time, so a third call matches the first
            // picture again.
            task.ResetUsedCount();
            Assert.True(TestImages.SamePixels(expectFirst, task.AddText(TestImages.Solid(400, 40, Color.White), "pic.jpg")));
            // GetNextNewName uses the same counter that AddText advanced, so after the one call
            // above it gives 04 after the given base.
            Assert.Equal("B(04)", task.GetNextNewName("B"));
            task.AutoTail = AutoTailType.NUM_WITH_NO_BRACKET;
            // Switching the tail style keeps counting: 05, now without brackets.
            Assert.Equal("B05", task.GetNextNewName("B"));
        }

        [Fact]
        public void InsertText_DrawsTheBackgroundBoxWithItsOpacity()
        {
            // A blank text leaves only the background box to paint.
            InsertText task = Text(" ");
            task.AddBgColor = true;
            task.BgColor = Color.Blue;
            task.BgOpacity = 100;
            task.AddX = 10;
            task.AddY = 10;
            task.AddBgWidth = 20;
            task.AddBgHeight = 20;
            Image result = task.AddText(TestImages.Solid(100, 100, Color.White), "a.png");
            // At opacity 100 the box is fully opaque, so a point inside it is pure blue. (2,2)
            // lies outside the box and stays white.
            Assert.Equal(Color.Blue.ToArgb(), TestImages.Pixel(result, 20, 20).ToArgb());
            Assert.Equal(Color.White.ToArgb(), TestImages.Pixel(result, 2, 2).ToArgb());

            // 101 is outside the accepted opacity range, and the task returns null.
            task.BgOpacity = 101;
            Assert.Null(task.AddText(TestImages.Solid(100, 100, Color.White), "a.png"));
        }

        [Fact]
        public void InsertImage_StretchesTheWatermarkIntoItsRectangle()
        {
            // The 5 by 5 red picture is stretched to 30 by 10 at (10,20), covering x 10 to 39 and
            // y 20 to 29.
            InsertImage task = new InsertImage { DestImage = TestImages.Solid(5, 5, Color.Red), XPosition = 10, YPosition = 20, DestWidth = 30, DestHeight = 10 };
            Image result = task.AddImage(TestImages.Solid(100, 100, Color.White));
            // (25,25) is inside the stretched area; (25,40) lies below it and (50,25) to its
            // right.
            Assert.Equal(Color.Red.ToArgb(), TestImages.Pixel(result, 25, 25).ToArgb());
            Assert.Equal(Color.White.ToArgb(), TestImages.Pixel(result, 25, 40).ToArgb());
            Assert.Equal(Color.White.ToArgb(), TestImages.Pixel(result, 50, 25).ToArgb());
        }

        [Fact]
        public void InsertBackground_AutoSizeMakesASquareOfTheLongerSide()
        {
            // Auto size ignores the 500 by 500 setting and makes a square from the source's longer
            // side.
            InsertBackground task = new InsertBackground { BackImage = TestImages.Solid(10, 10, Color.Blue), IsAutoSizeBack = true, BackImageWidth = 500, BackImageHeight = 500, PosType = PositionType.RELATIVE, RelativePos = NinePosition.CENTER };
            Image result = task.AddBackground(TestImages.Solid(60, 20, Color.Red));
            // 60 by 20 gives 60 by 60. Centred, the red source spans y 20 to 39, so (30,5) shows
            // the background and (30,30) the source.
            Assert.Equal(new Size(60, 60), result.Size);
            Assert.Equal(Color.Blue.ToArgb(), TestImages.Pixel(result, 30, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), TestImages.Pixel(result, 30, 30).ToArgb());

            task.IsAutoSizeBack = false;
            // An explicit 80 by 30 size with x offset 20 starts the source at x 20, leaving the
            // left columns blue.
            task.PosType = PositionType.ABSOLUTE;
            task.BackImageWidth = 80;
            task.BackImageHeight = 30;
            task.XPosition = 20;
            result = task.AddBackground(TestImages.Solid(60, 20, Color.Red));
            Assert.Equal(new Size(80, 30), result.Size);
            Assert.Equal(Color.Blue.ToArgb(), TestImages.Pixel(result, 10, 5).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), TestImages.Pixel(result, 25, 5).ToArgb());
        }

        private static Image Quarters()
        {
            // Red top left, green top right, blue bottom left, white bottom right.
            Image img = TestImages.Solid(40, 20, Color.White);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 20, 10);
                // Lime is pure green (0,255,0), unlike Color.Green, and matches the colour name
                // used by the rotate test.
                g.FillRectangle(Brushes.Lime, 20, 0, 20, 10);
                g.FillRectangle(Brushes.Blue, 0, 10, 20, 10);
            }
            return img;
        }

        [Theory]
        [InlineData(RotateType.RotateNoneFlipX, "Lime")]
        [InlineData(RotateType.RotateNoneFlipY, "Blue")]
        [InlineData(RotateType.Rotate180FlipXY, "Red")]
        public void Rotate_TurnsOrFlipsThePicture(RotateType type, string topLeft)
        {
            // A turn by 90, 180 or 270 degrees aborts libgdiplus 6.1 (a double free) on this machine, so
            // only the flips and a flip that turns back to the original are run here.
            Image result = new Rotate { RotateStyle = type }.RotateFlip(Quarters());
            Assert.Equal(new Size(40, 20), result.Size);
            // (5,5) lies in the top-left quarter. A horizontal flip brings the green quarter
            // there, a vertical flip the blue one, and the half turn with both flips restores red.
            Assert.Equal(Color.FromName(topLeft).ToArgb(), TestImages.Pixel(result, 5, 5).ToArgb());
        }

        [Fact]
        public void Rotate_MapsFlipYAndFlipXYOntoGdiTypes()
        {
            // A flip in Y equals a flip in X plus a half turn. So 90 with FlipY maps to 270 with
            // FlipX, and 270 with FlipY to 450, i.e. 90, with FlipX. FlipXY is a plain half turn,
            // giving 270 and 90 without a flip.
            Assert.Equal(RotateFlipType.Rotate90FlipNone, Rotate.GetRotateFlipType(RotateType.Rotate90FlipNone));
            Assert.Equal(RotateFlipType.Rotate270FlipX, Rotate.GetRotateFlipType(RotateType.Rotate90FlipY));
            Assert.Equal(RotateFlipType.Rotate90FlipX, Rotate.GetRotateFlipType(RotateType.Rotate270FlipY));
            Assert.Equal(RotateFlipType.Rotate270FlipNone, Rotate.GetRotateFlipType(RotateType.Rotate90FlipXY));
            Assert.Equal(RotateFlipType.Rotate90FlipNone, Rotate.GetRotateFlipType(RotateType.Rotate270FlipXY));
        }

        [Fact]
        public void ChangeGray_WeighsTheChannels()
        {
            Image result = new ChangeGray().SetGray(TestImages.Solid(10, 10, Color.FromArgb(200, 100, 50)));
            // The expected 124 agrees with luma weights: 0.299*200 + 0.587*100 + 0.114*50 = 124.2.
            // All three channels take that value.
            Assert.Equal(Color.FromArgb(124, 124, 124).ToArgb(), TestImages.Pixel(result, 3, 3).ToArgb());
        }

        [Fact]
        public void ChangeNor_InvertsEveryChannel()
        {
            Image result = new ChangeNor().SetNor(TestImages.Solid(10, 10, Color.FromArgb(200, 100, 50)));
            // Each channel becomes 255 minus itself, so 200,100,50 becomes 55,155,205.
            Assert.Equal(Color.FromArgb(55, 155, 205).ToArgb(), TestImages.Pixel(result, 3, 3).ToArgb());
        }

        [Fact]
        public void Clip_CutsTheAbsoluteAreaAndPreviewShadesAroundIt()
        {
            // The area from x 20 to 39 and y 0 to 9 is exactly the green top-right quarter of
            // Quarters.
            Clip task = new Clip { XPosition = 20, YPosition = 0, DestWidth = 20, DestHeight = 10 };
            Image result = task.ClipImage(Quarters());
            Assert.Equal(new Size(20, 10), result.Size);
            Assert.Equal(Color.Lime.ToArgb(), TestImages.Pixel(result, 10, 5).ToArgb());

            // The preview keeps the full 40 by 20 size and leaves the chosen area as it was. It
            // shades the rest, so the red and white quarters no longer show their pure colours.
            Image preview = task.clipImagePreview(Quarters());
            Assert.Equal(new Size(40, 20), preview.Size);
            Assert.Equal(Color.Lime.ToArgb(), TestImages.Pixel(preview, 30, 5).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), TestImages.Pixel(preview, 5, 5).ToArgb());
            Assert.NotEqual(Color.White.ToArgb(), TestImages.Pixel(preview, 30, 15).ToArgb());
        }

        [Theory]
        [InlineData("外边框", true, 40, 20)]
        [InlineData("外边框", false, 48, 28)]
        [InlineData("内边框", false, 40, 20)]
        public void WrapBorder_DrawsOuterOrInnerBorders(string type, bool keepSize, int width, int height)
        {
            // The border is 4 wide. The first type string with KeepSize false grows each side by
            // 4, so 40 by 20 becomes 48 by 28. With KeepSize true, or with the second type, the
            // size stays 40 by 20.
            WrapBorder task = new WrapBorder { BorderWidth = 4, BorderColor = Color.Blue, BorderType = type, KeepSize = keepSize };
            Image result = task.AddBorder(TestImages.Solid(40, 20, Color.Red));
            Assert.Equal(new Size(width, height), result.Size);
            Assert.Equal(Color.Blue.ToArgb(), TestImages.Pixel(result, 1, 1).ToArgb());
            // (1,1) and (width-2, height-2) fall inside the 4-pixel border near opposite corners,
            // while the centre keeps the red picture.
            Assert.Equal(Color.Blue.ToArgb(), TestImages.Pixel(result, width - 2, height - 2).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), TestImages.Pixel(result, width / 2, height / 2).ToArgb());
        }

        [Fact]
        public void WrapBorder_UnknownTypeGivesNull()
        {
            // A type string that is neither of the two tested values gives null.
            Assert.Null(new WrapBorder { BorderType = "other" }.AddBorder(TestImages.Solid(10, 10, Color.Red)));
        }
    }
}
