/*
 * Static helpers over System.Drawing (GDI+) that load, convert, resize, recolor, rotate, annotate,
 * crop and frame images. Most transforms follow one path: they copy the source into a drawable
 * Bitmap, change that copy, save it to a MemoryStream in the source's RawFormat, dispose both the
 * source and the working bitmap, and return a new Image decoded from that stream. The copy comes
 * from WrapBitmap or an inline check against IsPixelFormatIndexed, so formats that
 * Graphics.FromImage cannot draw on become 24bpp RGB. The image a caller passes in is therefore
 * usually gone after the call, and the returned image belongs to the caller. Most methods catch
 * every exception and report failure as null, or as false for the file-writing TransImageFormat.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace ComImgProc
{
    /// <summary>
    /// 图像处理类
    /// </summary>
    /// <remarks>
    /// 提供了常用的图像处理函数，供开发人员直接调用。
    /// 
    /// 另外，此类中的函数不可用于ASP.NET程序，否则绘图功能将不可用！
    /// </remarks>
    public class ImageProcess
    {
        #region FromFile 从文件中创建Image对象
        /// <summary>
        /// 从文件创建一个Image对象。
        /// </summary>
        /// <remarks>
        /// 根据参数指定的文件路径创建一个Image对象，支持的文件格式可参考MSDN中ImageFormat的帮助。
        /// 此函数不同于Image.FromFile方法，当处理完图像后该方法不会锁住文件。
        /// 唯一需要注意的是当使用完Image后，如果Image对象非空则需要调用Dispose方法释放文件资源。
        /// </remarks>
        /// <param name="fileName">需要创建为Image的图片的文件名。</param>
        /// <returns>如果文件不存在或打开或打开文件时出现异常则返回null，否则返回根据文件创建的Image对象。</returns>
        public static Image FromFile(string fileName)
        {
            // Stays null on any failure, so callers must check the result instead of catching
            // exceptions.
            Image img = null;
            try
            {
                // The file is read into memory and closed at once; the image keeps the memory
                // stream, which GDI+ needs for the life of the image.
                img = Image.FromStream(new MemoryStream(File.ReadAllBytes(fileName)));
            }
            catch (Exception)
            {
                // A missing file, an unreadable path or bytes GDI+ cannot decode all end here and
                // yield null.
                img = null;
            }
            return img;
        }
        #endregion

        #region IsPixelFormatIndexed 判断某一图像真实格式是否为索引图像格式
        /// <summary>
        /// 用于判断位图是否为索引像素格式的数组
        /// </summary>
        private static PixelFormat[] indexedPixelFormats = { PixelFormat.Undefined, PixelFormat.DontCare, PixelFormat.Format16bppArgb1555, PixelFormat.Format1bppIndexed, PixelFormat.Format4bppIndexed, PixelFormat.Format8bppIndexed };

        /// <summary>
        /// 判断图像的位图格式是否为索引位图格式
        /// </summary>
        /// <param name="imgPixelFormat">图像像素格式</param>
        /// <returns>是否为索引位图</returns>
        private static bool IsPixelFormatIndexed(PixelFormat imgPixelFormat)
        {
            // Linear scan of the fixed table; a match means the format is not drawn on directly
            // and callers build a 24bpp RGB bitmap instead.
            foreach (PixelFormat pf in indexedPixelFormats)
            {
                if (pf.Equals(imgPixelFormat)) return true;
            }
            // One more pixel-format value, given as a raw number, is also treated as needing
            // conversion.
            if (imgPixelFormat == (PixelFormat)8207) return true;
            return false;
        }
        #endregion

        #region WrapBitmap 把图像中的索引像素格式转成24位RGB格式
        /// <summary>
        /// 把图像中的索引像素格式转成24位RGB格式，如1、4或8 BPP（每像素位数）
        /// </summary>
        /// <remarks>
        /// 唯一需要注意的是调用该方法后会导致原图像资源被释放(即不能再对srcImg进行任何操作)
        /// </remarks>
        /// <param name="srcImg">原图像</param>
        /// <returns>如果原图像非空则返回新的图像，否则返回null</returns>
        public static Bitmap WrapBitmap(Image srcImg)
        {
            // Null source or any failure below leaves this null.
            Bitmap img = null;
            try
            {
                if (srcImg != null)
                {
                    // Graphics.FromImage throws for indexed pixel formats, so a format listed by
                    // IsPixelFormatIndexed is replaced with 24bpp RGB; any other format is kept as
                    // it is.
                    if (IsPixelFormatIndexed(srcImg.PixelFormat))
                    {
                        img = new Bitmap(srcImg.Width, srcImg.Height, PixelFormat.Format24bppRgb);
                    }
                    else
                    {
                        img = new Bitmap(srcImg.Width, srcImg.Height, srcImg.PixelFormat);
                    }
                    // Draws the source at its own size onto the new bitmap, giving an independent
                    // pixel copy. srcImg itself is not disposed here, which is why callers can
                    // still read srcImg.RawFormat afterwards.
                    Graphics g = Graphics.FromImage(img);
                    g.DrawImage(srcImg, 0, 0, srcImg.Width, srcImg.Height);
                    g.Dispose();
                }
            }
            catch (Exception)
            {
                // Callers that go on to use a null result throw inside their own try block and so
                // also return null.
                img = null;
            }
            return img;
        }
        #endregion

        #region ResizeImage  改变图片的大小
        /// <summary>
        /// 改变图片的大小
        /// </summary>
        /// <param name="imgToResize">原图像</param>
        /// <param name="size">要改变的大小</param>
        /// <remarks>
        /// 注意：与ResizeImageF的区别在于只是单纯的按预设值改变大小，而没有做出任何“优化”计算。
        /// </remarks>
        /// <returns>返回改变大小之后的图像</returns>
        public static Image ResizeImage(Image imgToResize, Size size)
        {
            // Stretches to exactly size.Width × size.Height with no aspect-ratio handling; unlike
            // most methods here, this one has no try/catch, so errors reach the caller.
            int destWidth = size.Width;
            int destHeight = size.Height;
            //改变一下像素格式
            Bitmap b = null;
            // Same format rule as WrapBitmap: an indexed source gets a 24bpp RGB target so
            // Graphics can draw on it.
            if (IsPixelFormatIndexed(imgToResize.PixelFormat))
            {
                b = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
            }
            else
            {
                b = new Bitmap(destWidth, destHeight, imgToResize.PixelFormat);
            }
            Graphics g = Graphics.FromImage(b);
            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();
            MemoryStream ms = new MemoryStream();
            // Encodes in the source's own file format, so a JPEG stays JPEG; RawFormat has to be
            // read before the source is disposed on the next line.
            b.Save(ms, imgToResize.RawFormat);
            // The caller's image is disposed here and must not be used after the call.
            imgToResize.Dispose();
            b.Dispose();
            // The stream is left open because the returned image keeps reading from it for as long
            // as it lives.
            return Image.FromStream(ms);
        }
        /// <summary>
        /// 按指定大小缩放图像
        /// </summary>
        /// <param name="imgToResize">原图像</param>
        /// <param name="size">要改变的大小</param>
        /// <returns>返回改变大小之后的图像</returns>
        public static Image ResizeImageF(Image imgToResize, Size size)
        {
            // Same flow as ResizeImage, but draws through a source rectangle with ImageAttributes
            // to control edge sampling.
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            //new width and height 
            int destWidth = size.Width;
            int destHeight = size.Height;

            //new bitmap 
            Bitmap b = null;
            if (IsPixelFormatIndexed(imgToResize.PixelFormat))
            {
                b = new Bitmap(destWidth, destHeight, PixelFormat.Format24bppRgb);
            }
            else
            {
                b = new Bitmap(destWidth, destHeight, imgToResize.PixelFormat);
            }
            //new graphic 
            Graphics g = Graphics.FromImage(b);
            // TileFlipXY makes samples taken just past the source edge read a mirrored copy
            // instead of empty pixels, which avoids a faint dark or transparent fringe along the
            // borders of the scaled image.
            ImageAttributes wrapMode = new ImageAttributes();
            wrapMode.SetWrapMode(WrapMode.TileFlipXY);//抗锯齿
            //draw image 
            g.DrawImage(imgToResize, new Rectangle(0, 0, destWidth, destHeight), 0, 0, sourceWidth, sourceHeight, GraphicsUnit.Pixel, wrapMode);
            // The Graphics is released before Save so all drawing has been flushed to b.
            g.Dispose();

            //save 
            MemoryStream ms = new MemoryStream();
            b.Save(ms, imgToResize.RawFormat);
            imgToResize.Dispose();
            b.Dispose();
            return Image.FromStream(ms);


        }
        /// <summary>
        /// 按照百分比来缩放图像
        /// </summary>
        /// <param name="imgToResize">要缩放的图像</param>
        /// <param name="size">缩放的百分比</param>
        /// <param name="isUsePercent">是否按照百分比来缩放</param>
        /// <returns>缩放后图像</returns>
        public static Image ResizeImage(Image imgToResize, Size size, bool isUsePercent)
        {
            // With isUsePercent the image is fitted inside size keeping its aspect ratio; without
            // it, size is used as the exact target.
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            // Float ratios of target to source per side, e.g. 100/400 = 0.25 and 100/200 = 0.5.
            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);

            // The smaller ratio wins so both sides fit: a 400×200 source with size 100×100 uses
            // 0.25 and becomes 100×50.
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            //按预定尺寸缩放
            if (!isUsePercent)
            {
                nPercent = -size.Width;//由于要与高度相区别才加“－”，要不然容易错乱。  
                nPercentW = -size.Width;
                nPercentH = -size.Height;
            }
            //正文开始 
            // The preset size was stored negated above; a percentage scales both sides alike.
            int destWidth = isUsePercent ? (int)(sourceWidth * nPercent) : (int)-nPercentW;
            // Without percent, the negated preset size is restored, e.g. size 120×80 gives exactly
            // 120×80 whatever the source ratio.
            int destHeight = isUsePercent ? (int)(sourceHeight * nPercent) : (int)-nPercentH;
            // The Bitmap(Image, int, int) constructor scales and chooses its own pixel format, so
            // no indexed-format check is needed here.
            Bitmap b = new Bitmap(imgToResize, destWidth, destHeight);

            MemoryStream ms = new MemoryStream();
            // Encoded in the source's RawFormat before the source is disposed.
            b.Save(ms, imgToResize.RawFormat);
            imgToResize.Dispose();
            b.Dispose();
            return Image.FromStream(ms);
        }
        #endregion

        #region TransImageFormat 转换图像文件的存储格式
        /// <summary>
        /// 转换图像文件的存储格式
        /// </summary>
        /// <remarks>
        /// 该方法会根据指定的目标格式进行存储格式转换。此方法可用来作图片格式批量转换工具。
        /// 对于icon 文件而言，无法直接由任何位图格式转换成此文件格式，而且使用Image.Save方法将位图
        /// 保存为此格式时必须指定icon图片的宽高尺寸，否则默认保存的icon图片非常大（256*256）。
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <param name="destFile">目标图像</param>
        /// <param name="format">目标图像格式,比如png、gif、bmp、jpeg...</param>
        /// <param name="width">icon大小宽度</param>
        /// <param name="height">icon大小高度</param>
        /// <returns>成功则返回true，否则返回false</returns>
        public static bool TransImageFormat(Image srcImg, string destFile, string format, int width, int height)
        {
            // Writes srcImg straight to destFile; unlike the other methods, this overload does not
            // dispose srcImg.
            bool result = false;
            try
            {
                // The format name is matched exactly as given, so "PNG" or "JPG" fall to the
                // default branch and return false.
                switch (format)
                {
                    case "jpg":
                    case "jpeg":
                        srcImg.Save(destFile, ImageFormat.Jpeg);
                        break;
                    case "bmp":
                        srcImg.Save(destFile, ImageFormat.Bmp);
                        break;
                    case "png":
                        srcImg.Save(destFile, ImageFormat.Png);
                        break;
                    case "emf":
                        srcImg.Save(destFile, ImageFormat.Emf);
                        break;
                    case "gif":
                        srcImg.Save(destFile, ImageFormat.Gif);
                        break;
                    case "wmf":
                        srcImg.Save(destFile, ImageFormat.Wmf);
                        break;
                    case "exif":
                        srcImg.Save(destFile, ImageFormat.Exif);
                        break;
                    case "tiff":
                        // TIFF is written through an explicit file stream that is closed after
                        // saving.
                        Stream filestream = File.Create(destFile);
                        srcImg.Save(filestream, ImageFormat.Tiff);
                        filestream.Close();
                        break;
                    case "ico":
                        // An icon is built from a bitmap copy, stretched to width × height without
                        // keeping the ratio.
                        using (Stream file = File.Create(destFile))
                        {
                            Bitmap img = new Bitmap(srcImg);
                            // BitmapToIcon returns null above 256 pixels on a side; ico.Save then
                            // throws and the catch turns that into false.
                            Icon ico = BitmapToIcon(img, false, width, height);
                            ico.Save(file);
                        }
                        break;
                    default:
                        // An unsupported name returns false before any file is created.
                        return false;
                }
                // Reached only after the chosen save completed without throwing.
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 转换图像文件的存储格式
        /// </summary>
        /// <remarks>
        /// 该方法会根据指定的目标格式进行存储格式转换。此方法可用来作图片格式批量转换工具。
        /// 对于icon 文件而言，无法直接由任何位图格式转换成此文件格式，而且使用Image.Save方法将位图
        /// 保存为此格式时必须指定icon图片的宽高尺寸，否则默认保存的icon图片非常大（256*256）。
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <param name="format">目标图像格式,比如png、gif、bmp、jpeg...</param>
        /// <param name="width">icon的宽度尺寸</param>
        /// <param name="height">icon的高度尺寸</param>
        /// <param name="codeInfo">codeInfo图像编码信息,如果是gif、bmp、png等则可以为null</param>
        /// <param name="quality">品质因数(0~100,如果是需要压缩的格式则需要给定此参数,否则此参数无效－可以为0)</param>
        /// <returns>如果成功，则返回转换文件格式后的图像，否则返回null</returns>
        public static Image TransImageFormat(Image srcImg, string format, int width, int height, ImageCodecInfo codeInfo, int quality)
        {
            // Converts in memory and returns the decoded result; the source is always consumed.
            Image img = null;
            try
            {
                MemoryStream ms = new MemoryStream();
                // The 24bpp copy is taken first because srcImg is disposed right after, even if
                // the format later turns out unsupported.
                Bitmap img1 = WrapBitmap(srcImg);//先把原图像里的索引像素格式转为24位rgb格式
                srcImg.Dispose();
                //保存到内存流
                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                qy[0] = quality;
                // Quality in the 0–100 range; this parameter set is only passed to the JPEG
                // branch.
                EncoderParameter eqy = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                ep.Param[0] = eqy;

                // Lower-cased here, so "PNG" and "png" both match, unlike the file-writing
                // overload.
                switch (format.ToLower())
                {
                    case "jpg":
                    case "jpeg":
                        // codeInfo picks the encoder, typically GetEncoder(ImageFormat.Jpeg), and
                        // ep carries the quality setting.
                        img1.Save(ms, codeInfo, ep); // ImageFormat.Jpeg
                        break;
                    case "bmp":
                        img1.Save(ms, ImageFormat.Bmp);
                        break;
                    case "png":
                        img1.Save(ms, ImageFormat.Png);
                        break;
                    case "emf":
                        img1.Save(ms, ImageFormat.Emf);
                        break;
                    case "gif":
                        img1.Save(ms, ImageFormat.Gif);
                        break;
                    case "wmf":
                        img1.Save(ms, ImageFormat.Wmf);
                        break;
                    case "exif":
                        img1.Save(ms, ImageFormat.Exif);
                        break;
                    case "tiff":
                        img1.Save(ms, ImageFormat.Tiff);
                        break;
                    case "ico":
                        // Icon size limits from BitmapToIcon apply; a null icon throws on Save and
                        // the method returns null.
                        Icon ico = BitmapToIcon(img1, false, width, height);
                        ico.Save(ms); //二进制方式保存到内存流中
                        break;
                    default:
                        // Nothing is written for an unknown format, so the stream stays empty,
                        // Image.FromStream on the next line throws, and the catch returns null.
                        img = null;
                        break;
                }
                //生成新的Image赋值给目标image
                img = Image.FromStream(ms);
                // The working bitmap is released only after the new image has been decoded from
                // the stream.
                img1.Dispose();//释放资源
            }
            catch (Exception)
            {
                img = null;
            }
            return img;
        }
        /// <summary>
        /// Returns the first installed encoder whose FormatID matches the format's Guid, or null if
        /// none does; useful for the codeInfo argument above.
        /// </summary>
        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
        #endregion

        #region BitmapToIcon ICON图像自动生成
        /// <summary>
        /// 将Bitmap对象转变为Icon对象
        /// </summary>
        /// <remarks>
        /// 宽或高大于256时不做转换；不保留比例时直接缩放到指定尺寸，
        /// 保留比例时先按比例缩放，再居中裁剪到指定尺寸，最后通过 Bitmap.GetHicon() 得到 Icon。
        /// </remarks>
        /// <param name="obm">原位图图像</param>
        /// <param name="preserve">preserve指定转换之后是否保留原图像的原比例</param>
        /// <param name="width">icon的宽度尺寸</param>
        /// <param name="height">icon的高度尺寸</param>
        /// <returns>返回一个Icon对象，尺寸超出256时返回null</returns>
        public static Icon BitmapToIcon(Bitmap obm, bool preserve, int width, int height)
        {
            // The 64 × 64 start values are always replaced by width and height once the size check
            // passes.
            int w = 64, h = 64;
            // Sizes above 256 on either side are refused with null, and callers must handle that.
            if (height > 256 || width > 256)
            {
                return null;
            }
            w = width;
            h = height;
            Bitmap fbm;
            if (!preserve)
            {
                // Without preserve the bitmap is stretched straight to w × h, distorting
                // non-matching ratios.
                fbm = new Bitmap(obm, w, h);
            }
            else
            {
                // Crop window of the target size, starting at the origin; one offset is moved
                // below to center it.
                Rectangle srcR = new Rectangle(0, 0, w, h);
                // The side that fills its target is fixed, so the scaled bitmap covers w × h.
                if (obm.Width * h >= obm.Height * w)
                {
                    // For sources wider than w × h, the height is fixed at h and the width follows
                    // the ratio. For example, a 200×100 source with w = h = 32 becomes 64×32, and
                    // the crop then starts at X = 16.
                    fbm = new Bitmap(obm, h * obm.Width / obm.Height, h);
                    srcR.X = (fbm.Width - w) / 2;//水平目标切割
                    // Keeps the offset from going negative, which would place the crop window
                    // outside the scaled bitmap.
                    if (srcR.X < 0)
                    {
                        srcR.X = 0;
                    }
                }
                else
                {
                    // For taller sources, the width is fixed at w and the height follows the ratio.
                    // For example, a 100×200 source with w = 32 becomes 32×64.
                    fbm = new Bitmap(obm, w, w * obm.Height / obm.Width);
                    srcR.Y = (fbm.Height - h) / 2;//纵向目标切割
                    if (srcR.Y < 0)
                    {
                        srcR.Y = 0;
                    }
                }
                // The crop gives the final w × h bitmap in the scaled bitmap's pixel format.
                fbm = fbm.Clone(srcR, fbm.PixelFormat);//得到目标用位图
            }
            // GetHicon builds a separate icon handle from the bitmap's pixels, so fbm can be
            // disposed right after.
            Icon icon = Icon.FromHandle(fbm.GetHicon());//获取目标图像的句柄并转为Icon对象
            fbm.Dispose();//销毁bitmap
            return icon;
        }
        #endregion

        #region GetImageFile 获取图像文件的属性
        /// <summary>
        /// 获取图像文件相关属性
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public static ImageFile GetImageFile(string fileName)
        {
            // Any failure, including a file that is not a readable image, turns the whole result
            // into null.
            ImageFile imgFile = null;
            try
            {
                imgFile = new ImageFile();
                FileInfo fi = new FileInfo(fileName);
                imgFile.FileName = fi.Name;
                imgFile.FullName = fileName;
                // Integer division truncates, so a 5000-byte file shows 4 KB and anything under
                // 1024 bytes shows 0 KB.
                long size = fi.Length / 1024;
                // N0 adds group separators of the current culture, e.g. 12,345 KB.
                imgFile.FileSize = size.ToString("N0") + " KB";

                // Extension comes with its leading dot and lower-cased; only the spellings listed
                // below are recognised, so ".tif" is reported as unknown.
                string fileExtension = fi.Extension.ToLower();
                switch (fileExtension)
                {
                    case ".jpg":
                    case ".jpeg":
                        imgFile.FileType = "JPEG 图像";
                        break;
                    case ".bmp":
                        imgFile.FileType = "BMP 图像";
                        break;
                    case ".png":
                        imgFile.FileType = "PNG 图像";
                        break;
                    case ".emf":
                        imgFile.FileType = "EMF 图像";
                        break;
                    case ".gif":
                        imgFile.FileType = "GIF 图像";
                        break;
                    case ".wmf":
                        imgFile.FileType = "WMF 图像";
                        break;
                    case ".exif":
                        imgFile.FileType = "EXIF 图像";
                        break;
                    case ".tiff":
                        imgFile.FileType = "TIFF 图像";
                        break;
                    case ".ico":
                        imgFile.FileType = "ICO 图标";
                        break;
                    default:
                        imgFile.FileType = "未知";
                        break;
                }
                // Opened through FromFile so the file is not locked; a null result makes the next
                // line throw and the catch return null.
                Image img = ImageProcess.FromFile(fileName);
                // Resolution text such as 800×600, width first.
                imgFile.Resolution = img.Width + "×" + img.Height;
                img.Dispose();
            }
            catch (Exception eX)
            {
                imgFile = null;
            }
            return imgFile;
        }
        #endregion

        #region SetGrayscale 图像灰度处理-全部能用
        /// <summary>
        /// 设置图像灰度处理
        /// </summary>
        /// <remarks>
        /// 注意该方法会使目标图像的色彩格式改变为RGB，如果原始图像是索引色，则目标图像将比原始图像占更多内存
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <returns>如果成功则返回一个灰度图像，否则返回null</returns>
        public static Image SetGrayscale(Image srcImg)
        {
            // Per-pixel GetPixel/SetPixel version; simplest but slowest of the three grayscale
            // variants.
            Image img = null;
            try
            {
                // Working copy in a drawable format; srcImg stays alive until its RawFormat is
                // read for saving.
                Bitmap bm = WrapBitmap(srcImg);//先把原图像里的索引像素格式转为24位rgb格式
                Color color;
                for (int x = 0; x < bm.Width; x++)
                {
                    for (int y = 0; y < bm.Height; y++)
                    {
                        color = bm.GetPixel(x, y);
                        // Weights 0.299, 0.587 and 0.114 add up to 1, so the result stays within
                        // 0–255; for example R=200, G=100, B=50 gives 59.8+58.7+5.7 = 124.2,
                        // stored as 124.
                        byte grayColor = (byte)((color.R * 0.299) + (color.G * 0.587) + (color.B * 0.114));//灰度公式
                        // Color.FromArgb with three values sets alpha to 255, so any transparency
                        // in a 32bpp ARGB source is lost.
                        bm.SetPixel(x, y, Color.FromArgb(grayColor, grayColor, grayColor));
                    }
                }

                //生成新的Image对象
                MemoryStream ms = new MemoryStream();
                // RawFormat is read here, before the source is disposed on the next line.
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        /// <summary>
        /// 设置图像灰度处理使用内存块拷贝操作
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <returns>如果成功则返回一个灰度图像，否则返回null</returns>
        public static Image SetGrayscaleUseBlock(Image srcImg)
        {
            // Locks the pixel buffer and processes a managed copy of it, far faster than
            // GetPixel/SetPixel.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);

                int width = bm.Width;
                int height = bm.Height;

                // The lock asks for a 24bpp RGB view whatever bm's own format is, so the loop
                // below can assume 3 bytes per pixel.
                BitmapData srcData = bm.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                IntPtr ptr = srcData.Scan0;
                int bytes = srcData.Stride * height;//每行按 Stride 对齐，包含行尾的填充字节
                byte[] buff = new byte[bytes];
                // Copies the whole locked area, padding included, into the managed buffer.
                Marshal.Copy(ptr, buff, 0, bytes);

                double grayColor = 0;
                //采用灰度公式：Y = 0.3 * R + 0.59 * G + 0.11 * B and Cr = R - Y and Cb = B -Y
                for (int y = 0; y < height; y++)
                {
                    // Each row begins at a multiple of Stride; only its first width*3 bytes are
                    // pixels, so padding bytes are never touched.
                    int rowStart = y * srcData.Stride;
                    for (int i = rowStart; i < rowStart + width * 3; i = i + 3)
                    {
                        // 24bpp data is stored blue, green, red, so i+2 is red and i is blue.
                        // These weights differ slightly from SetGrayscale's, so results can differ
                        // by one level.
                        grayColor = buff[i + 2] * 0.3 + buff[i + 1] * 0.59 + buff[i] * 0.11;
                        buff[i + 2] = buff[i + 1] = buff[i] = (byte)grayColor;
                    }
                }
                // Changes must be copied back before UnlockBits, which writes the locked data into
                // bm.
                Marshal.Copy(buff, 0, ptr, bytes);
                bm.UnlockBits(srcData);
                ////生成新的Image对象
                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        /// <summary>
        /// 设置图像灰度,使用不安全代码(Unsafe)操作，通常需要指定 /unsafe 编译器选项才能编译包含不安全块的代码。
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <returns>如果成功则返回一个灰度图像，否则返回null</returns>
        public static unsafe Image SetGrayscaleUnsafe(Image srcImg)
        {
            // Same result as SetGrayscaleUseBlock, but writes through a pointer directly into the
            // locked memory.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);
                int width = bm.Width;
                int height = bm.Height;
                int bytes = height * 3 * width;
                byte[] buff = new byte[bytes];

                BitmapData srcData = bm.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                IntPtr ptr = srcData.Scan0;
                int stride = srcData.Stride;//针对非int的处理
                Marshal.Copy(ptr, buff, 0, bytes);

                // Pointer to the first locked byte; writes through it change the locked data in
                // place with no copy back.
                byte* p = (byte*)(void*)ptr;
                // Padding bytes at the end of each row; a row 5 pixels wide holds 15 pixel bytes,
                // and with a stride of 16 this is 1.
                int nOffset = stride - width * 3;
                double grayColor = 0;

                for (int y = 0; y < height; ++y)
                {
                    for (int x = 0; x < width; ++x)
                    {
                        // Same blue-green-red byte order and weights as the block version.
                        grayColor = p[2] * 0.3 + p[1] * 0.59 + p[0] * 0.11;
                        p[2] = p[1] = p[0] = (byte)grayColor;
                        p += 3;
                    }
                    // Skips the row padding so p lands on the first pixel of the next row.
                    p += nOffset;
                }

                // Unlocking commits the in-place changes to bm before it is saved.
                bm.UnlockBits(srcData);

                ////生成新的Image对象
                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region SetInvert 设置图像反色处理
        /// <summary>
        /// 设置图像反色处理
        /// </summary>
        /// <remarks>
        /// 底色值数学描述：(255-R)，(255-G)，(255-B)
        /// 
        /// 注意该方法会使目标图像的色彩格式改变为RGB，如果原始图像是索引色，则目标图像将比原始图像占更多内存
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <returns>成功时返回的Image对象,否则为null</returns>
        public static Image SetInvert(Image srcImg)
        {
            // Per-pixel inversion with GetPixel/SetPixel, the slowest of the three inversion
            // variants.
            Image img = null;
            try
            {
                //整体思路是:根据宽度和高度进行循环,并使用getpixel()函数取得当前像素颜色RGB值,另外getpixel()函数高
                //效能方面极差,如果效能优先建议使用内存块拷贝方式操作或者使用非安全模式指针操作
                Bitmap bm = WrapBitmap(srcImg);
                Color color;
                for (int x = 0; x < bm.Width; x++)
                {
                    for (int y = 0; y < bm.Height; y++)
                    {
                        color = bm.GetPixel(x, y);
                        // Each channel becomes 255 minus itself, e.g. (10, 200, 255) becomes (245,
                        // 55, 0); alpha is set to 255.
                        bm.SetPixel(x, y, Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B));
                    }
                }

                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);

            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        /// <summary>
        /// 设置图像反色处理使用内存块拷贝操作
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <returns>成功时返回处理后的图像,否则为null</returns>
        public static Image SetInvertUseBlock(Image srcImg)
        {
            // Inverts through a locked 24bpp buffer copied to managed memory and back, like
            // SetGrayscaleUseBlock.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);

                int width = bm.Width;
                int height = bm.Height;

                BitmapData srcData = bm.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                IntPtr ptr = srcData.Scan0;
                int bytes = srcData.Stride * height;//每行按 Stride 对齐，包含行尾的填充字节
                byte[] buff = new byte[bytes];
                Marshal.Copy(ptr, buff, 0, bytes);

                for (int y = 0; y < height; y++)
                {
                    // Row start from Stride, so the padding at each row end is left alone.
                    int rowStart = y * srcData.Stride;
                    for (int i = rowStart; i < rowStart + width * 3; i = i + 3)
                    {
                        // The subtraction is done as int and cast back to byte; it never goes
                        // outside 0–255.
                        buff[i + 2] = (byte)(255 - buff[i + 2]);
                        buff[i + 1] = (byte)(255 - buff[i + 1]);
                        buff[i] = (byte)(255 - buff[i]);
                    }
                }
                Marshal.Copy(buff, 0, ptr, bytes);
                bm.UnlockBits(srcData);
                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        /// <summary>
        /// 设置图像反色处理,使用不安全代码(Unsafe)操作，通常需要指定 /unsafe 编译器选项才能编译包含不安全块的代码。
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <returns>成功时返回处理后的图像,否则为null</returns>
        public static unsafe Image SetInvertUnsafe(Image srcImg)
        {
            // Inverts in place through a pointer into the locked bits, with no copy back.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);
                int width = bm.Width;
                int height = bm.Height;
                int bytes = height * 3 * width;
                byte[] buff = new byte[bytes];

                BitmapData srcData = bm.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                IntPtr ptr = srcData.Scan0;
                int stride = srcData.Stride;//针对非int的处理
                Marshal.Copy(ptr, buff, 0, bytes);

                byte* p = (byte*)(void*)ptr;
                // Row padding in bytes, used to jump from the end of one row's pixels to the start
                // of the next.
                int nOffset = stride - width * 3;

                //执行反色处理
                for (int y = 0; y < height; ++y)
                {
                    for (int x = 0; x < width; ++x)
                    {
                        // Applying the inversion twice gives back the original bytes.
                        p[2] = (byte)(255 - p[2]);
                        p[1] = (byte)(255 - p[1]);
                        p[0] = (byte)(255 - p[0]);
                        p += 3;
                    }
                    // Moves past the padding to the next row.
                    p += nOffset;
                }

                bm.UnlockBits(srcData);

                ////生成新的Image对象
                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region RotateFlip 按指定方向翻转/旋转图像
        /// <summary>
        /// 按指定方向翻转/旋转图像
        /// </summary>
        /// <param name="rotateFlipType">旋转类型</param>
        /// <returns>成功时返回处理后的图像,否则为null</returns>
        public static Image RotateFlip(Image srcImg, RotateFlipType rotateFlipType)
        {
            // Rotates or flips a working copy; for 90 and 270 degree types the saved image has
            // width and height swapped.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);
                bm.RotateFlip(rotateFlipType);
                MemoryStream ms = new MemoryStream();
                // Saved in the source's RawFormat, which is read before the source is disposed.
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region InsertText 插入文字
        /// <summary>
        /// 插入文字
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <param name="text">需要插入的文字</param>
        /// <param name="xPosition">图像插入的坐标X</param>
        /// <param name="yPosition">图像插入的坐标Y</param>
        /// <param name="fontName">字体</param>
        /// <param name="fontSize">字体的大小(注意在调用的函数处不要限制最小值大小或者自己在函数内部做加法限制)</param>
        /// <param name="fontStyle">字体样式，如 APP TEST 这样的字体为 bold</param>
        /// <param name="color1">颜色1,渐变颜色参数</param>
        /// <param name="color2">颜色2,渐变颜色参数</param>
        /// <param name="textDirection">文本方向,有横向和纵向之分</param>
        /// <param name="addBgColor">是否增加文本的阴影背景,有的话作为底色,慎用容易出严重问题</param>
        /// <param name="bgColor">阴影背景色</param>
        /// <param name="bgSet">颜色设置,如长宽等度量,请把握度量</param>
        /// <returns>成功时返回处理后的图像,否则为null</returns>
        public static Image InsertText(Image srcImg, string text, float xPosition, float yPosition, string fontName, float fontSize, string fontStyle, Color color1, Color color2, string textDirection, bool addBgColor, Color bgColor, RectangleF bgSet)
        {
            // Draws gradient text onto a copy of the image, with an optional filled rectangle
            // behind it.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);
                Graphics g = Graphics.FromImage(bm);
                // An empty or null font name falls back to Times New Roman.
                if (string.IsNullOrEmpty(fontName)) { fontName = "Times New Roman"; }
                if (fontSize.Equals(null)) { fontSize = 10; }
                //设置字体样式等
                Font f = new Font(fontName, fontSize);
                // Only one style can be chosen; an unrecognised style string leaves the font
                // Regular.
                if (!string.IsNullOrEmpty(fontStyle))
                {
                    FontStyle fs = FontStyle.Regular;
                    switch (fontStyle.ToLower())
                    {
                        case "bold": fs = FontStyle.Bold; break;
                        case "italic": fs = FontStyle.Italic; break;
                        case "underline": fs = FontStyle.Underline; break;
                        case "strikeout": fs = FontStyle.Strikeout; break;
                    }
                    // The plain font created above is released before being replaced by the styled
                    // one.
                    f.Dispose();
                    f = new Font(fontName, fontSize, fs);
                }
                //设置水印文字方向
                // A copy: the flags set below would otherwise change the shared GenericTypographic.
                StringFormat sFormat = (StringFormat)StringFormat.GenericTypographic.Clone();//文字两端对齐的方式，字符间连接紧密
                sFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;//量测字符串包含结尾空格
                // Only the exact string "纵向" gives vertical text; any other value, including null,
                // gives horizontal text.
                if (textDirection == "纵向")
                {
                    sFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                else
                {
                    sFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
                }

                // Antialiased text rendering and high-quality smoothing for the drawn text and
                // shapes.
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.HighQuality;//抗锯齿
                //测量文字的真实像素值
                SizeF textSize = g.MeasureString(text, f, PointF.Empty, sFormat);

                //背景设置使用带透明色处理
                if (addBgColor)
                {
                    // The backdrop follows the measured text box, shifted by bgSet.X/Y and grown
                    // by bgSet.Width/Height: text at (10, 20) measuring 80×16 with bgSet (-4, -2,
                    // 8, 4) fills (6, 18, 88, 20). An alpha below 255 in bgColor makes it
                    // translucent.
                    Brush b = new SolidBrush(bgColor);
                    g.FillRectangle(b, new RectangleF(xPosition + bgSet.X, yPosition + bgSet.Y, textSize.Width + bgSet.Width, textSize.Height + bgSet.Height));
                }

                // Rough gradient width of characters times font size; empty text gives 0, which is
                // replaced by 10 because LinearGradientBrush rejects a zero-size rectangle.
                int gradientWidth = (int)(text.Length * fontSize);
                gradientWidth = gradientWidth == 0 ? 10 : gradientWidth;//LinearGradientMode在绘制上会有线头漏空问题,垂直时应该增加高度
                // The vertical gradient runs from color1 at y = 0 to color2 at y = fontSize and
                // repeats beyond that band, so the colours the text shows depend on yPosition.
                LinearGradientBrush lgbrush = new LinearGradientBrush(new Rectangle(0, 0, gradientWidth, (int)fontSize), color1,
                    color2, LinearGradientMode.Vertical);

                // Draws with the same StringFormat used for measuring, so the backdrop and the
                // text agree in size.
                g.DrawString(text, f, lgbrush, xPosition, yPosition, sFormat);
                g.Dispose();
                f.Dispose();
                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region InsertImage 插入图像
        /// <summary>
        /// 图像水印
        /// </summary>
        /// <remarks>
        /// 位图格式转换为Bitmap一定要注意Image像素格式问题
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <param name="insertImg">插入的图像</param>
        /// <param name="xPosition">图像插入的坐标X</param>
        /// <param name="yPosition">图像插入的坐标Y</param>
        /// <param name="destWidth">插入图像的宽度</param>
        /// <param name="destHeight">插入图像高度</param>
        /// <returns>成功时返回处理后的图像,否则为null</returns>
        public static Image InsertImage(Image srcImg, Image insertImg, float xPosition, float yPosition, float destWidth, float destHeight)
        {
            // Draws insertImg scaled into the given rectangle on a copy of srcImg; insertImg
            // itself is not disposed.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);

                Graphics g = Graphics.FromImage(bm);
                // A null insert image is skipped, and the result is just a re-encoded copy of the
                // source.
                if (insertImg != null)
                {
                    //水印位置
                    RectangleF drawPosition = new RectangleF(xPosition, yPosition, destWidth, destHeight);
                    // The inserted image is stretched to destWidth × destHeight at the given
                    // position.
                    g.DrawImage(insertImg, drawPosition);
                }
                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region InsertBackground 插入底图片
        /// <summary>
        /// 给图像增加底图，一般用于水印、签名底图等
        /// </summary>
        /// <remarks>
        /// 调整原图像使包含背景层后的新图像和背景图像等高宽，和其他操作一样，此操作也将会导致原图像被释放。
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <param name="backImg">作为背景底图的图像</param>
        /// <param name="backImgWidth">背景图像宽度</param>
        /// <param name="backImgHeight">背景图像高度</param>
        /// <param name="srcXPosition">原图像插入的坐标X</param>
        /// <param name="srcYPosition">原图像插入的坐标Y</param>
        /// <returns></returns>
        public static Image InsertBackground(Image srcImg, Image backImg, float backImgWidth, float backImgHeight, float srcXPosition, float srcYPosition)
        {
            // Builds a canvas the size of the background, stretches the background over it, then
            // draws the source on top.
            Image img = null;
            try
            {
                Bitmap bm = null;
                // Canvas format follows srcImg, with indexed formats replaced by 24bpp RGB so
                // Graphics can draw on it.
                if (IsPixelFormatIndexed(srcImg.PixelFormat))
                {
                    bm = new Bitmap((int)backImgWidth, (int)backImgHeight, PixelFormat.Format24bppRgb);
                }
                else
                {
                    bm = new Bitmap((int)backImgWidth, (int)backImgHeight, srcImg.PixelFormat);
                }
                Graphics g = Graphics.FromImage(bm);
                //设置平滑处理模式
                ImageAttributes wrapMode = new ImageAttributes();
                // Mirrored edge sampling to avoid a fringe when the background is stretched.
                wrapMode.SetWrapMode(WrapMode.TileFlipXY);//抗锯齿
                // The whole background image is scaled to fill the canvas.
                g.DrawImage(backImg, new Rectangle(0, 0, (int)backImgWidth, (int)backImgHeight), 0, 0, backImg.Width, backImg.Height, GraphicsUnit.Pixel, wrapMode);
                // The source is drawn at its own pixel size at the given position; any part past
                // the canvas edge is clipped.
                g.DrawImage(srcImg, srcXPosition, srcYPosition, srcImg.Width, srcImg.Height);
                g.Dispose();

                MemoryStream ms = new MemoryStream();
                // Output keeps srcImg's file format; backImg is not disposed and stays with the
                // caller.
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);

            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region ClipImage 裁剪图像
        /// <summary>
        /// 按指定区域裁剪图像
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <param name="xPosition">截的图像的X坐标</param>
        /// <param name="yPosition">截的图像的Y坐标</param>
        /// <param name="destWidth">截的图像的宽度</param>
        /// <param name="destHeight">截的图像的高度</param>
        /// <returns></returns>
        public static Image ClipImage(Image srcImg, float xPosition, float yPosition, float destWidth, float destHeight)
        {
            // The output is exactly destWidth × destHeight, e.g. clipping (50, 30, 100, 80) from a
            // 400×300 image gives a 100×80 image.
            Image img = null;
            try
            {
                Bitmap bm = null;
                // Indexed sources get a 24bpp RGB canvas so Graphics can draw on it.
                if (IsPixelFormatIndexed(srcImg.PixelFormat))
                {
                    bm = new Bitmap((int)destWidth, (int)destHeight, PixelFormat.Format24bppRgb);
                }
                else
                {
                    bm = new Bitmap((int)destWidth, (int)destHeight, srcImg.PixelFormat);
                }
                Graphics g = Graphics.FromImage(bm);
                RectangleF drawPosition = new RectangleF(xPosition, yPosition, destWidth, destHeight);
                // Maps the source rectangle 1:1 in pixels onto the whole canvas; parts of the
                // rectangle outside the source stay at the new bitmap's initial zeroed pixels.
                g.DrawImage(srcImg, new RectangleF(0, 0, destWidth, destHeight), drawPosition, GraphicsUnit.Pixel);
                g.Dispose();

                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion

        #region InsertRectangle 标记目标区域图像(阉割版)
        /// <summary>
        /// 按指定大小在指定位置标注要保留图像区域
        /// </summary>
        /// <remarks>
        /// 此方法是用于临时画框框操作的，比较方便。
        /// 可用于临时用的功能，比如画出截图框
        /// </remarks>
        /// <param name="srcImg">源图像</param>
        /// <param name="xPosition">截的图像的X坐标</param>
        /// <param name="yPosition">截的图像的Y坐标</param>
        /// <param name="destWidth">截的图像的宽度</param>
        /// <param name="destHeight">截的图像的高度</param>
        /// <returns></returns>
        public static Image InsertRectangle(Image srcImg, float xPosition, float yPosition, float destWidth, float destHeight)
        {
            // Shades everything outside the selection and outlines the selection itself.
            Image img = null;
            try
            {
                Bitmap bm = WrapBitmap(srcImg);
                Graphics g = Graphics.FromImage(bm);
                // Alpha 200 of 255 keeps the shaded area slightly see-through.
                Brush b = new SolidBrush(Color.FromArgb(200, Color.Gray));//颜色半透明
                // Four bands surround the selection: the full-width top band, the left and right
                // bands at selection height, and the full-width bottom band. For a 400×300 image
                // and selection (100, 50, 200, 100) they are (0,0,400,50), (0,50,100,100),
                // (300,50,100,100) and (0,150,400,150).
                g.FillRectangle(b, 0, 0, srcImg.Width, yPosition);
                g.FillRectangle(b, 0, yPosition, xPosition, destHeight);
                g.FillRectangle(b, xPosition + destWidth, yPosition, srcImg.Width - xPosition - destWidth, destHeight);
                g.FillRectangle(b, 0, yPosition + destHeight, srcImg.Width, srcImg.Height - yPosition - destHeight);
                Pen whitePen = new Pen(Color.White, 1);//为选择边框画上白线
                // One-pixel white outline on the selection bounds.
                g.DrawRectangle(whitePen, xPosition, yPosition, destWidth, destHeight);
                g.Dispose();

                MemoryStream ms = new MemoryStream();
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }

        #endregion

        #region AddBorder 增加边框
        /// <summary>
        /// 给图像增加边框
        /// </summary>
        /// <param name="srcImg">源图像</param>
        /// <param name="borderWidth">边框宽度</param>
        /// <param name="borderColor">边框颜色</param>
        /// <param name="borderType">边框类型,指定画框类型,外部或是内部</param>
        /// <param name="keepSize">保持按原始大小</param>
        /// <returns></returns>
        public static Image AddBorder(Image srcImg, float borderWidth, Color borderColor, string borderType, bool keepSize)
        {
            // Adds a border either around the image or over its edge pixels, as chosen by
            // borderType.
            Image img = null;
            try
            {
                float destWidth = 0;
                float destHeight = 0;
                Bitmap bm = null;
                // A pen stroke is centered on its path, so rectangles below are inset by
                // borderWidth/2 and the stroke exactly covers a band borderWidth wide along each
                // edge.
                Pen pen = new Pen(borderColor, borderWidth);
                ImageAttributes wrapMode = new ImageAttributes();
                wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                // Only the exact strings "外边框" and "内边框" are handled; any other value leaves bm
                // null, Save then throws, and the method returns null.
                switch (borderType)
                {
                    //如果类型为外部边框则按原始大小画框,否则画内部框
                    case "外边框"://外边框
                        // With keepSize the output keeps the source size and the image is shrunk
                        // inside the border.
                        if (keepSize)
                        {
                            destWidth = srcImg.Width;
                            destHeight = srcImg.Height;
                            if (IsPixelFormatIndexed(srcImg.PixelFormat))
                            {
                                bm = new Bitmap((int)destWidth, (int)destHeight, PixelFormat.Format24bppRgb);
                            }
                            else
                            {
                                bm = new Bitmap((int)destWidth, (int)destHeight, srcImg.PixelFormat);
                            }

                            // A 200×100 image with a 10-pixel border is drawn into (10, 10, 180,
                            // 80), and the stroke at (5, 5, 190, 90) fills the outer 10 pixels.
                            destWidth = srcImg.Width - 2 * borderWidth;
                            destHeight = srcImg.Height - 2 * borderWidth;
                            Graphics g = Graphics.FromImage(bm);
                            g.DrawImage(srcImg, new Rectangle((int)borderWidth, (int)borderWidth, (int)destWidth, (int)destHeight), 0, 0, srcImg.Width, srcImg.Height, GraphicsUnit.Pixel, wrapMode);
                            g.DrawRectangle(pen, borderWidth / 2, borderWidth / 2, srcImg.Width - borderWidth, srcImg.Height - borderWidth);
                            g.Dispose();
                        }
                        else //按新增尺寸
                        {
                            // Without keepSize the canvas grows on every side: 200×100 with a
                            // 10-pixel border becomes 220×120, with the image at (10, 10) at its
                            // own size.
                            destWidth = srcImg.Width + 2 * borderWidth;
                            destHeight = srcImg.Height + 2 * borderWidth;
                            if (IsPixelFormatIndexed(srcImg.PixelFormat))
                            {
                                bm = new Bitmap((int)destWidth, (int)destHeight, PixelFormat.Format24bppRgb);
                            }
                            else
                            {
                                bm = new Bitmap((int)destWidth, (int)destHeight, srcImg.PixelFormat);
                            }

                            Graphics g = Graphics.FromImage(bm);
                            g.DrawImage(srcImg, new Rectangle((int)borderWidth, (int)borderWidth, srcImg.Width, srcImg.Height), 0, 0, srcImg.Width, srcImg.Height, GraphicsUnit.Pixel, wrapMode);
                            g.DrawRectangle(pen, borderWidth / 2, borderWidth / 2, destWidth - borderWidth, destHeight - borderWidth);
                            g.Dispose();
                        }
                        break;
                    case "内边框"://内边框
                        // The inner border is painted over the image's own edge pixels on a
                        // same-size copy.
                        bm = WrapBitmap(srcImg);
                        Graphics gr = Graphics.FromImage(bm);
                        destWidth = srcImg.Width;
                        destHeight = srcImg.Height;
                        // The stroke covers borderWidth pixels inward from each edge of the image.
                        gr.DrawRectangle(pen, borderWidth / 2, borderWidth / 2, srcImg.Width - borderWidth, srcImg.Height - borderWidth);
                        gr.Dispose();
                        break;
                }

                MemoryStream ms = new MemoryStream();
                // Encoded in the source's RawFormat, which must be read before srcImg is disposed
                // on the next line.
                bm.Save(ms, srcImg.RawFormat);
                srcImg.Dispose();
                bm.Dispose();
                img = Image.FromStream(ms);
            }
            catch (Exception eX)
            {
                img = null;
            }
            return img;
        }
        #endregion
    }

}
