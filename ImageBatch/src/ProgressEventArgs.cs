/*
 * Read-only event data for a progress report. The constructor keeps only the total and the
 * completed count, so a listener shows progress as Current out of Max, for example 3 of 10.
 */
using System;

namespace ImageBatch
{
    /// <summary>
    /// 进度参数：已完成数和总数
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private int max;
        private int current;

        /// <param name="msg">提示信息（不保存，界面自己组织显示的文字）</param>
        /// <param name="min">起始值（不保存，进度从0开始）</param>
        /// <param name="max">总数</param>
        /// <param name="current">已完成数</param>
        public ProgressEventArgs(string msg, int min, int max, int current)
        {
            this.max = max;
            this.current = current;
        }

        public int Max
        {
            get { return max; }
        }

        public int Current
        {
            get { return current; }
        }
    }
}
