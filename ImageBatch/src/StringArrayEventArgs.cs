/*
 * Event data holding a string array, such as chosen file paths. The array is stored by reference,
 * so edits on either side show on both.
 */
using System;

namespace ImageBatch
{
    /// <summary>
    /// 字符串数组参数，如选中的文件路径
    /// </summary>
    public class StringArrayEventArgs : EventArgs
    {
        private string[] strArray;

        public StringArrayEventArgs(string[] strArray)
        {
            this.strArray = strArray;
        }

        public string[] StrArray
        {
            get { return strArray; }
        }
    }
}
