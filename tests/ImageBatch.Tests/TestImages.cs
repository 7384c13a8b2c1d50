using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImageBatch.Tests
{
    /// <summary>
    /// Pictures and folders made by the tests themselves.
    /// </summary>
    internal static class TestImages
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "imagebatch_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A picture of one colour, decoded from PNG as the library's own FromFile gives it.
        /// </summary>
        public static Image Solid(int width, int height, Color color)
        {
            MemoryStream ms = new MemoryStream();
            using (Bitmap bm = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bm))
                {
                    g.Clear(color);
                }
                bm.Save(ms, ImageFormat.Png);
            }
            return Image.FromStream(ms);
        }

        public static string SaveSolid(string dir, string name, int width, int height, Color color)
        {
            string path = Path.Combine(dir, name);
            using (Image img = Solid(width, height, color))
            {
                img.Save(path, ImageFormat.Png);
            }
            return path;
        }

        public static Color Pixel(Image img, int x, int y)
        {
            return ((Bitmap)img).GetPixel(x, y);
        }

        public static Color PixelOfFile(string path, int x, int y)
        {
            using (Bitmap bm = new Bitmap(path))
            {
                return bm.GetPixel(x, y);
            }
        }

        /// <summary>
        /// True where the two pictures have the same size and the same pixels.
        /// </summary>
        public static bool SamePixels(Image a, Image b)
        {
            if (a.Size != b.Size)
            {
                return false;
            }
            for (int x = 0; x < a.Width; x++)
            {
                for (int y = 0; y < a.Height; y++)
                {
                    if (Pixel(a, x, y).ToArgb() != Pixel(b, x, y).ToArgb())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Number of pixels inside the rectangle that are darker than mid grey.
        /// </summary>
        public static int DarkPixels(Image img, Rectangle area)
        {
            int count = 0;
            for (int x = area.Left; x < area.Right; x++)
            {
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    if (Pixel(img, x, y).GetBrightness() < 0.5f)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
