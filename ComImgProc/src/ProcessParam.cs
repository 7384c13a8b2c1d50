/*
 * Bundles one batch's inputs: the image list, the tasks to apply, and the part of the list to work
 * on, given as a start index and a count. The constructor stores all four values as given.
 */
using System.Collections.Generic;

namespace ComImgProc
{
    /// <summary>
    /// 批量处理的参数
    /// </summary>
    public class ProcessParam
    {
        public ProcessParam(List<ImageFile> imgList,List<Task> taskList,int imgStart,int imgCount)
        {
            this.ImgList = imgList;
            this.TaskList = taskList;
            this.ImgStart = imgStart;
            this.ImgCount = imgCount;
        }

        /// <summary>
        /// 图片集
        /// </summary>
        public List<ImageFile> ImgList { get; set; }

        /// <summary>
        /// 处理任务集
        /// </summary>
        public List<Task> TaskList { get; set; }

        /// <summary>
        /// 处理图片的起始下标
        /// </summary>
        public int ImgStart { get; set; }

        /// <summary>
        /// 处理的图片数量
        /// </summary>
        public int ImgCount { get; set; }
    }
}
