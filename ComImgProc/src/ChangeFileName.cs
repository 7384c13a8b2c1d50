/*
 * Holds the settings for renaming images and produces one new base name per call: either a fresh
 * GUID string, or Prefix, SplitChar and a counter that starts at FirstNum and is zero-padded to
 * BitNum digits, optionally in brackets. The counter lives in usedCount. GetNextNewName advances
 * it only in the numbered styles, and ResetUsedCount sets it back to zero, which restarts
 * numbering from FirstNum. Rename copies or moves a file to a chosen path and reports success as a
 * bool rather than throwing. Clone copies every setting but gives the copy a fresh counter.
 */
using System;
namespace ComImgProc
{
    /// <summary>
    /// 添加前缀和后缀
    /// </summary>
    public class ChangeFileName : Task
    {
        /// <summary>
        /// Minimum digit count for the counter, used as the precision of the "d" format, so the
        /// default of 1 adds no zero padding.
        /// </summary>
        int bitNum = 1; //数字位数
        //总数量
        int totalCount;

        //首位数字
        int firstNum;


        //随机数
        bool isRadom;


        /// <summary>
        /// Number of names already handed out in numbered mode; it is added to firstNum to form the
        /// next number.
        /// </summary>
        int usedCount;


        /// <summary>
        /// 添加前缀和后缀
        /// </summary>
        public ChangeFileName()
        {
            Name = TaskName.CHANGE_FILE_NAME;
            Type = TaskType.CHANGE_FILE_NAME;
            Priority = Task.PrioriyTwo;
        }

        /// <summary>
        /// 首位数字
        /// </summary>
        public int FirstNum
        {
            get
            {
                return firstNum;
            }
            set
            {
                firstNum = value;
            }
        }


        /// <summary>
        /// 总数量
        /// </summary>
        public int TotalCount
        {
            get
            {
                return totalCount;
            }
            set
            {
                totalCount = value;
            }
        }



        public int BitNum
        {
            get
            {
                return bitNum;
            }
            set
            {
                bitNum = value;
            }
        }

        /// <summary>
        /// 前缀
        /// </summary>
        public string Prefix { get; set; }



        /// <summary>
        /// 分隔符
        /// </summary>
        public string SplitChar { get; set; }


        /// <summary>
        /// 自动后缀
        /// </summary>
        public AutoTailType AutoTail { get; set; }

        /// <summary>
        /// 是否随机生成
        /// </summary>
        public bool IsRadom
        {
            get
            {
                return isRadom;
            }
            set
            {
                isRadom = value;
            }
        }


        /// <summary>
        /// 将图片重命名为新的文件名
        /// </summary>
        /// <param name="srcFile">源文件路径</param>
        /// <param name="destFile">目标文件路径</param>
        /// <param name="isCopy">是否复制，true为复制，false为是移动</param>
        /// <returns></returns>
        public bool Rename(string srcFile, string destFile, bool isCopy)
        {
            bool result = false;
            try
            {
                // A missing source gives false without touching the destination.
                if (System.IO.File.Exists(srcFile))
                {
                    if (isCopy)
                    {
                        // File.Copy and File.Move as called here do not overwrite, so an existing
                        // destination throws, and the catch turns that into false.
                        System.IO.File.Copy(srcFile, destFile);
                    }
                    else
                    {
                        System.IO.File.Move(srcFile, destFile);
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// 重置已用数量为0
        /// </summary>
        public void ResetUsedCount()
        {
            usedCount = 0;
        }

        /// <summary>
        /// 根据前缀和首位数字，获取下一个生成的文件名
        /// </summary>
        /// <returns></returns>
        public string GetNextNewName()
        {
            string newName = null; //新生成的文件名
            try
            {
                // Random mode ignores prefix, separator and counter, and does not advance
                // usedCount.
                if (isRadom)
                {
                    newName = Guid.NewGuid().ToString();//随机生成文件名
                }
                else
                {

                    switch (AutoTail)
                    {
                        case AutoTailType.NUM_WITH_NO_BRACKET:
                            // Example: Prefix "img", SplitChar "_", firstNum 1, usedCount 4 and
                            // bitNum 3 give "img_005". A number wider than bitNum is not
                            // truncated, so 123 with bitNum 2 stays "123".
                            newName = Prefix + SplitChar + (firstNum + usedCount).ToString("d" + bitNum);
                            usedCount += 1;
                            break;
                        case AutoTailType.NUM_WITH_BRACKET:
                            // Same number as the no-bracket style, wrapped in brackets: "img_(05)".
                            newName = Prefix + SplitChar + "(" + (firstNum + usedCount).ToString("d" + bitNum) + ")";
                            usedCount += 1;
                            break;
                        // Any other AutoTail value leaves newName null and the counter unchanged.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                newName = null;
            }


            return newName; //新生成的文件名
        }



        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public ChangeFileName Clone()
        {
            ChangeFileName cloneObject = null;
            try
            {
                cloneObject = new ChangeFileName();
                cloneObject.Prefix = this.Prefix;
                cloneObject.SplitChar = this.SplitChar;
                cloneObject.AutoTail = this.AutoTail;
                cloneObject.FirstNum = this.FirstNum;
                cloneObject.TotalCount = this.TotalCount;
                cloneObject.BitNum = this.BitNum;
                cloneObject.IsRadom = this.IsRadom;
                // The clone restarts numbering from FirstNum instead of continuing this instance's
                // count.
                cloneObject.ResetUsedCount();
            }
            catch (Exception ex)
            {
                cloneObject = null;
            }
            return cloneObject;
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <returns></returns>
        public override string Serialize()
        {
            string content = "";
            try
            {

            }
            catch (Exception ex)
            {
                content = "";
            }
            return content;
        }
    }
}
