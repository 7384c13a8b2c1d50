/*
 * Draws a text watermark onto an image. Each call builds the text from a fixed string plus,
 * optionally, the file name without its extension, a timestamp and a zero-padded sequence suffix.
 * The timestamp and suffix come from counters on the instance; AddText advances them and
 * ResetUsedCount zeroes them, so a batch should reset before its first image. In relative mode the
 * final text is measured in pixels so it can be anchored at one of nine points; absolute mode uses
 * XPosition/YPosition directly. Drawing, colours, direction and the background rectangle are
 * handed to ImageProcess.InsertText.
 */
using System;
using System.Drawing;

namespace ComImgProc
{
    /// <summary>
    /// 添加文字水印任务
    /// </summary>
    public class InsertText : Task
    {
        private string text = "";
        /// <summary>
        /// When true, the assembled text is passed through GetNextNewName, which appends a counter.
        /// </summary>
        private bool isAddSuffix;
        /// <summary>
        /// 已经使用次数
        /// </summary>
        private int usedCount = 0;
        /// <summary>
        /// Minimum digit count of the suffix: shorter numbers are zero-padded, and longer ones
        /// print in full.
        /// </summary>
        private int bitNum = 1;
        /// <summary>
        /// Number given to the first suffix; each later suffix adds usedCount to it.
        /// </summary>
        private int firstNum = 0;

        /// <summary>
        /// 其他
        /// </summary>
        private string fontName = "Times New Roman";
        /// <summary>
        /// Passed to new Font(name, size), whose default unit is points. In relative mode it
        /// therefore changes the pixel size measured for anchoring.
        /// </summary>
        private float fontSize = 10;
        /// <summary>
        /// Free-form style word. When measuring, bold, italic, underline and strikeout are
        /// recognised in any letter case, and anything else measures as regular.
        /// </summary>
        private string fontStyle = "";
        private Color colorBegin = Color.FromKnownColor(KnownColor.Black);
        private Color colorEnd = Color.FromKnownColor(KnownColor.Black);
        private float xPosition;
        private float yPosition;
        private PositionType posType;
        private NinePosition relativePos = NinePosition.CENTER;
        private bool isAddFileName;
        private bool isAddTime;
        /// <summary>
        /// Base of the timestamp series. Each stamped image adds addCount * tsSecond seconds plus a
        /// random offset.
        /// </summary>
        private DateTime initialTime = DateTime.Now;
        /// <summary>
        /// Seconds between consecutive timestamps. Fractional values work because AddSeconds takes
        /// a double.
        /// </summary>
        private double tsSecond = 0;
        /// <summary>
        /// How many timestamps have been issued so far; this count multiplies tsSecond.
        /// </summary>
        private int addCount = 0;
        private int randomBegin = 0;
        /// <summary>
        /// This is the exclusive upper bound of Random.Next, so the default pair 0 and 1 always
        /// yields a zero offset.
        /// </summary>
        private int randomEnd = 1;
        /// <summary>
        /// Source of the random timestamp offset; ResetUsedCount replaces it with a fresh instance.
        /// </summary>
        private Random rad = new Random();
        /// <summary>
        /// Compared with the vertical literal when measuring; any other value is measured as
        /// horizontal text.
        /// </summary>
        private string textDirection = "横向";

        //背景信息
        private bool addBgColor = false;
        /// <summary>
        /// Only its colour channels matter, because AddText replaces its alpha with one derived
        /// from bgOpacity.
        /// </summary>
        private Color bgColor = Color.FromKnownColor(KnownColor.Transparent);
        /// <summary>
        /// Opacity as a percentage from 0 to 100. AddText maps it to alpha as bgOpacity * 255 / 100
        /// with integer division, so 50 becomes 127. A value outside that range makes
        /// Color.FromArgb throw, which AddText turns into a null result.
        /// </summary>
        private int bgOpacity = 100;
        /// <summary>
        /// The background rectangle's size and position are passed on as given; relative anchoring
        /// moves the text but not this rectangle.
        /// </summary>
        float addBgWidth = 0;
        float addBgHeight = 0;
        float addX = 0;
        float addY = 0;

        /// <summary>
        /// Fixed Name and Type make any two InsertText tasks equal under Task.Equals.
        /// </summary>
        public InsertText()
        {
            this.Name = TaskName.ADD_TEXT;
            this.Type = TaskType.ADD_TEXT;
            this.Priority = Task.PrioriyOne;
        }

        /// <summary>
        /// 水印文字
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// 是否增加后缀
        /// </summary>
        public bool IsAddSuffix
        {
            get { return isAddSuffix; }
            set { isAddSuffix = value; }
        }

        /// <summary>
        /// 起始序号
        /// </summary>
        public int FirstNum
        {
            get { return firstNum; }
            set { firstNum = value; }
        }

        /// <summary>
        /// 序号位数
        /// </summary>
        public int BitNum
        {
            get { return bitNum; }
            set { bitNum = value; }
        }

        /// <summary>
        /// 自动尾缀类型
        /// </summary>
        public AutoTailType AutoTail { get; set; }

        /// <summary>
        /// X位置
        /// </summary>
        public float XPosition
        {
            get { return xPosition; }
            set { xPosition = value; }
        }

        /// <summary>
        /// Y位置
        /// </summary>
        public float YPosition
        {
            get { return yPosition; }
            set { yPosition = value; }
        }

        /// <summary>
        /// 字体名称
        /// </summary>
        public string FontName
        {
            get { return fontName; }
            set { fontName = value; }
        }

        /// <summary>
        /// 字体大小
        /// </summary>
        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// 字体样式
        /// </summary>
        public string FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }

        /// <summary>
        /// 字体开始颜色
        /// </summary>
        public Color ColorBegin
        {
            get { return colorBegin; }
            set { colorBegin = value; }
        }

        /// <summary>
        /// 字体结束颜色
        /// </summary>
        public Color ColorEnd
        {
            get { return colorEnd; }
            set { colorEnd = value; }
        }

        /// <summary>
        /// 定位方式
        /// </summary>
        public PositionType PosType
        {
            get { return posType; }
            set { posType = value; }
        }

        /// <summary>
        /// 相对定位方式
        /// </summary>
        public NinePosition RelativePos
        {
            get { return relativePos; }
            set { relativePos = value; }
        }

        /// <summary>
        /// 是否增加文件名
        /// </summary>
        public bool IsAddFileName
        {
            get { return isAddFileName; }
            set { isAddFileName = value; }
        }

        /// <summary>
        /// 是否增加时间
        /// </summary>
        public bool IsAddTime
        {
            get { return isAddTime; }
            set { isAddTime = value; }
        }

        /// <summary>
        /// 时间起点
        /// </summary>
        public DateTime InitialTime
        {
            get { return initialTime; }
            set { initialTime = value; }
        }

        /// <summary>
        /// 相邻时间间隔
        /// </summary>
        public double TsSecond
        {
            get { return tsSecond; }
            set { tsSecond = value; }
        }

        /// <summary>
        /// 随机偏移下界（单位：秒）
        /// </summary>
        public int RandomBegin
        {
            get { return randomBegin; }
            set { randomBegin = value; }
        }

        /// <summary>
        /// 随机偏移上界（单位：秒）
        /// </summary>
        public int RandomEnd
        {
            get { return randomEnd; }
            set { randomEnd = value; }
        }

        /// <summary>
        /// 文本方向，默认横向
        /// </summary>
        public string TextDirection
        {
            get { return textDirection; }
            set { textDirection = value; }
        }

        /// <summary>
        /// 是否添加文本背景颜色，默认不添加
        /// </summary>
        public bool AddBgColor
        {
            get { return addBgColor; }
            set { addBgColor = value; }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// 背景矩形的宽度
        /// </summary>
        public float AddBgWidth
        {
            get { return addBgWidth; }
            set { addBgWidth = value; }
        }

        /// <summary>
        /// 背景矩形的高度
        /// </summary>
        public float AddBgHeight
        {
            get { return addBgHeight; }
            set { addBgHeight = value; }
        }

        /// <summary>
        /// 背景矩形的X坐标
        /// </summary>
        public float AddX
        {
            get { return addX; }
            set { addX = value; }
        }

        /// <summary>
        /// 背景矩形的Y坐标
        /// </summary>
        public float AddY
        {
            get { return addY; }
            set { addY = value; }
        }

        /// <summary>
        /// 背景矩形的不透明度
        /// </summary>
        public int BgOpacity
        {
            get { return bgOpacity; }
            set { bgOpacity = value; }
        }

        /// <summary>
        /// 重置已使用的统计参数
        /// </summary>
        public void ResetUsedCount()
        {
            usedCount = 0; //已经使用次数
            addCount = 0; //使用了的时间偏移数
            rad = new Random(); //随机种子再生
        }

        /// <summary>
        /// 得到带后缀的图片名
        /// </summary>
        /// <param name="prefixName">图片名称</param>
        /// <returns>带后缀的图片名字</returns>
        public string GetNextNewName(string prefixName)
        {
            // Stays null when AutoTail matches neither suffix type, so the caller gets null rather
            // than the unchanged name.
            string newName = null;
            try
            {
                switch (AutoTail)
                {
                    case AutoTailType.NUM_WITH_NO_BRACKET:
                        // Example: FirstNum 1, BitNum 3 and usedCount 4 append "005", and the
                        // bracket variant appends "(005)". The "d" + bitNum format pads to at
                        // least bitNum digits.
                        newName = prefixName + (firstNum + usedCount).ToString("d" + bitNum);
                        // Incremented only after a name is built, so the counter equals the number
                        // of suffixes issued, including those issued through AddText.
                        usedCount++;
                        break;
                    case AutoTailType.NUM_WITH_BRACKET:
                        newName = prefixName + "(" + (firstNum + usedCount).ToString("d" + bitNum) + ")";
                        usedCount++;
                        break;
                }
            }
            catch (Exception)
            {
                newName = null;
            }
            return newName;
        }

        /// <summary>
        /// 添加文字
        /// </summary>
        /// <param name="srcImage">原始图片</param>
        /// <param name="fileName">图片文件名</param>
        /// <returns>添加文字后的图片</returns>
        public Image AddText(Image srcImage, string fileName)
        {
            // Stays null when PosType matches neither mode or any step throws, including a null
            // fileName reaching LastIndexOf.
            Image destImage = null;
            try
            {
                string cacheText = "";
                // Only the last dot starts the extension: "photo.v2.jpg" becomes "photo.v2", and a
                // name without a dot is kept whole.
                int extIndex = fileName.LastIndexOf('.');
                if (extIndex != -1)
                {
                    fileName = fileName.Substring(0, extIndex);
                }
                cacheText = text + (isAddFileName ? fileName : ""); //看看是否要把文件名也加上
                if (isAddTime)//添加时间
                {
                    // Example: TsSecond 60 with the default random bounds puts the third image
                    // (addCount 2) at InitialTime plus 120 seconds. A RandomBegin greater than
                    // RandomEnd makes Random.Next throw, and the call returns null.
                    cacheText += initialTime.AddSeconds(addCount * tsSecond + rad.Next(randomBegin, randomEnd)).ToString("yyyy-MM-dd HH:mm:ss");
                    // Incremented before drawing, so a call that fails later still uses up one
                    // time step.
                    addCount++;
                }

                if (isAddSuffix)
                {
                    // The suffix goes after the file name and timestamp, and GetNextNewName
                    // advances usedCount.
                    cacheText = GetNextNewName(cacheText);
                }

                switch (PosType)
                {
                    case PositionType.ABSOLUTE:
                        // Absolute mode: XPosition/YPosition is passed unchanged as the text
                        // position.
                        destImage = ImageProcess.InsertText(srcImage, cacheText,
                            xPosition, yPosition, fontName, fontSize, fontStyle,
                            colorBegin, colorEnd, textDirection, addBgColor,
                            Color.FromArgb(bgOpacity * 255 / 100, bgColor), new RectangleF(addX, addY, addBgWidth, addBgHeight));
                        break;
                    case PositionType.RELATIVE:
                        float posX = 0;
                        float posY = 0;
                        SizeF tempSize;
                        // This Graphics is used only to measure the text so the anchor can be
                        // computed.
                        Bitmap measureImage = ImageProcess.WrapBitmap(srcImage);
                        Graphics g = Graphics.FromImage(measureImage);

                        // Writes the default font name into the field itself, so later calls and
                        // the drawing call below also use it.
                        if (string.IsNullOrEmpty(fontName))
                        {
                            fontName = "Times New Roman";
                        }
                        if (fontSize.Equals(null))
                        {
                            fontSize = 10;
                        }
                        // Built from the same name, size and style strings that are later passed
                        // to ImageProcess.InsertText.
                        Font nowFont = new Font(fontName, fontSize);
                        //创建字体样式
                        if (!string.IsNullOrEmpty(fontStyle))
                        {
                            FontStyle nowStyle = System.Drawing.FontStyle.Regular;
                            // Matching ignores case and picks a single style; an unrecognised
                            // value leaves Regular.
                            switch (fontStyle.ToLower())
                            {
                                case "bold":
                                    nowStyle = System.Drawing.FontStyle.Bold;
                                    break;
                                case "italic":
                                    nowStyle = System.Drawing.FontStyle.Italic;
                                    break;
                                case "underline":
                                    nowStyle = System.Drawing.FontStyle.Underline;
                                    break;
                                case "strikeout":
                                    nowStyle = System.Drawing.FontStyle.Strikeout;
                                    break;
                            }
                            // The first font is replaced only when a style is given, and it is
                            // disposed to release its native resources.
                            nowFont.Dispose();
                            nowFont = new Font(fontName, fontSize, nowStyle);
                        }

                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        // Pixel units make the measured size comparable with srcImage.Width and
                        // Height in the anchor math below.
                        g.PageUnit = GraphicsUnit.Pixel;

                        // A copy, since GenericTypographic is shared and its flags are changed here.
                        StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
                        // Make sure the string extends to the full break width.
                        stringFormat.FormatFlags |=
                            StringFormatFlags.MeasureTrailingSpaces;
                        // Only the vertical literal turns on top-to-bottom layout. The flag is
                        // cleared otherwise, so the copied format measures horizontally.
                        if (textDirection == "纵向")
                        {
                            stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                        }
                        else
                        {
                            stringFormat.FormatFlags &= ~StringFormatFlags.DirectionVertical;
                        }
                        // An origin point with no layout box measures the text without a wrapping
                        // width.
                        tempSize = g.MeasureString(cacheText, nowFont, PointF.Empty, stringFormat);
                        // The measuring resources are released before positioning; only tempSize
                        // is used after this.
                        g.Dispose();
                        measureImage.Dispose();
                        nowFont.Dispose();

                        // Example: an 800x600 image with text measured at 200x40 gives (300, 280)
                        // for CENTER and (600, 560) for BOTTOM_RIGHT.
                        switch (relativePos)
                        {
                            case NinePosition.TOP_LEFT:
                                posX = 0;
                                posY = 0;
                                break;
                            case NinePosition.TOP_MIDDLE:
                                posX = (srcImage.Width - tempSize.Width) / 2;
                                posY = 0;
                                break;
                            case NinePosition.TOP_RIGHT:
                                posX = srcImage.Width - tempSize.Width;
                                posY = 0;
                                break;
                            case NinePosition.MIDDLE_LEFT:
                                posX = 0;
                                posY = (srcImage.Height - tempSize.Height) / 2;
                                break;
                            case NinePosition.CENTER:
                                posX = (srcImage.Width - tempSize.Width) / 2;
                                posY = (srcImage.Height - tempSize.Height) / 2;
                                break;
                            case NinePosition.MIDDLE_RIGHT:
                                posX = srcImage.Width - tempSize.Width;
                                posY = (srcImage.Height - tempSize.Height) / 2;
                                break;
                            case NinePosition.BOTTOM_LEFT:
                                posX = 0;
                                posY = srcImage.Height - tempSize.Height;
                                break;
                            case NinePosition.BOTTOM_MIDDLE:
                                posX = (srcImage.Width - tempSize.Width) / 2;
                                posY = srcImage.Height - tempSize.Height;
                                break;
                            case NinePosition.BOTTOM_RIGHT:
                                posX = srcImage.Width - tempSize.Width;
                                posY = srcImage.Height - tempSize.Height;
                                break;
                        }

                        // The offset is added to the anchor as in the other positioned tasks,
                        // while the background rectangle still uses AddX/AddY unchanged.
                        destImage = ImageProcess.InsertText(srcImage, cacheText,
                            posX + xPosition, posY + yPosition, fontName, fontSize,
                            fontStyle, colorBegin, colorEnd, textDirection, addBgColor,
                            Color.FromArgb(bgOpacity * 255 / 100, bgColor), new RectangleF(addX, addY, addBgWidth, addBgHeight));
                        break;
                }
            }
            catch (Exception)
            {
                destImage = null;
            }
            return destImage;
        }
    }

    /// <summary>
    /// 自动尾缀类型
    /// </summary>
    public enum AutoTailType
    {
        /// <summary>
        /// 数字尾缀，没有括号
        /// </summary>
        NUM_WITH_NO_BRACKET,
        /// <summary>
        /// 数字尾缀，有括号
        /// </summary>
        NUM_WITH_BRACKET
    }

}
