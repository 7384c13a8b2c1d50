/*
 * Defines the event argument types used during batch processing: a read-only total count, a
 * read-only success flag with its message, and a processing method paired with a message. Unlike
 * the first two types, the last one has setters, so a handler can change its method and message
 * after construction.
 */
using System;

namespace ComImgProc
{
    #region 回调相关

    /// <summary>
    /// 进度计数
    /// </summary>
    public class CountEventArgs : EventArgs
    {
        int total;
        /// <summary>
        /// The count is fixed at construction and exposed only through a getter.
        /// </summary>
        public CountEventArgs(int total)
        {
            this.total = total;
        }

        public int Total
        {
            get
            {
                return total;
            }
        }
    }

    /// <summary>
    /// 处理完成后的回调参数，处理成功还是失败，提示信息
    /// </summary>
    public class ProcessEventArgs : EventArgs
    {
        bool isOk = false;
        string msg;
        /// <summary>
        /// Both values are set once here and can only be read afterwards.
        /// </summary>
        public ProcessEventArgs(bool isOk, string msg)
        {
            this.isOk = isOk;
            this.msg = msg;
        }

        /// <summary>
        /// 处理成功还是失败
        /// </summary>
        public bool IsOk
        {
            get
            {
                return isOk;
            }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg
        {
            get
            {
                return msg;
            }
        }
    }






/// <summary>
    /// 需要如何处理的回调参数
    /// </summary>
    public class HowToProcessEventArgs : EventArgs
    {
        ProcessMethod method;

        string msg;

        /// <summary>
        /// Both fields stay writable after construction through the Method and Msg setters.
        /// </summary>
        public HowToProcessEventArgs(ProcessMethod method, string msg)
        {
            this.method = method;
            this.msg = msg;
        }

        /// <summary>
        /// 处理方式
        /// </summary>
        public ProcessMethod Method
        {
            get
            {
                return method;
            }
            set
            {
                method = value;
            }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg
        {
            get
            {
                return msg;
            }
            set
            {
                msg = value;
            }
        }
    }
    #endregion
}
