/*
 * Converts an image to another file format, optionally at a fixed square icon size chosen by the
 * IcoSize text. Both FormatImage overloads turn IcoSize into a pixel size and then call
 * ImageProcess.TransImageFormat. One overload writes to a destination file and returns a success
 * flag. The other returns the converted image and also passes the JPEG encoder and quality held by
 * the instance.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ComImgProc
{
    /// <summary>
    /// 转换图片格式任务
    /// </summary>
    public class TransFormat : Task
    {
        /// <summary>
        /// JPG图片编码
        /// </summary>
        private ImageCodecInfo jpgCodec
            = ImageProcess.GetEncoder(ImageFormat.Jpeg);// 设置jpg编码方案

        /// <summary>
        /// Only the image-returning overload passes this on; the file-writing overload does not
        /// send it.
        /// </summary>
        private int jpgQuality = 100; // jpg编码方案的质量

        /// <summary>
        /// Fixed Name and Type make any two TransFormat tasks equal under Task.Equals.
        /// </summary>
        public TransFormat()
        {
            this.Name = TaskName.CHANGE_FILE_TYPE;
            this.Type = TaskType.CHANGE_FILE_TYPE;
            this.Priority = Task.PrioriyOne;
        }

        /// <summary>
        /// 文件格式
        /// </summary>
        public string FileFormat { get; set; }

        /// <summary>
        /// 大小
        /// </summary>
        public string IcoSize { get; set; }

        /// <summary>
        /// jpg图片编码质量
        /// </summary>
        public int JpgQuality
        {
            get { return jpgQuality; }
            set { jpgQuality = value; }
        }

        /// <summary>
        /// Writes to destFile and returns ImageProcess's result; neither the JPEG codec nor
        /// JpgQuality is passed on this path.
        /// </summary>
        public bool FormatImage(Image srcImg, string destFile)
        {
            Size size = new Size();
            // Only the five exact strings are recognised. Any other value, including null, gives
            // 0x0, which is passed through unchanged.
            switch (IcoSize)
            {
                case "16*16":
                    size.Width = 16;
                    size.Height = 16;
                    break;
                case "32*32":
                    size.Width = 32;
                    size.Height = 32;
                    break;
                case "48*48":
                    size.Width = 48;
                    size.Height = 48;
                    break;
                case "64*64":
                    size.Width = 64;
                    size.Height = 64;
                    break;
                case "128*128":
                    size.Width = 128;
                    size.Height = 128;
                    break;
                default:
                    size.Width = 0;
                    size.Height = 0;
                    break;
            }

            return ImageProcess.TransImageFormat(srcImg, destFile, FileFormat, size.Width, size.Height);
        }
        /// <summary>
        /// Returns the converted image. Its IcoSize table repeats the one in the file-writing
        /// overload, so change the two together.
        /// </summary>
        public Image FormatImage(Image srcImg)
        {
            Size size = new Size();
            switch (IcoSize)
            {
                case "16*16":
                    size.Width = 16;
                    size.Height = 16;
                    break;
                case "32*32":
                    size.Width = 32;
                    size.Height = 32;
                    break;
                case "48*48":
                    size.Width = 48;
                    size.Height = 48;
                    break;
                case "64*64":
                    size.Width = 64;
                    size.Height = 64;
                    break;
                case "128*128":
                    size.Width = 128;
                    size.Height = 128;
                    break;
                default:
                    size.Width = 0;
                    size.Height = 0;
                    break;
            }

            // Uses the JPEG codec looked up once when the instance was created, together with the
            // current JpgQuality.
            return ImageProcess.TransImageFormat(srcImg, FileFormat, size.Width, size.Height, jpgCodec, jpgQuality);
        }
    }
}
