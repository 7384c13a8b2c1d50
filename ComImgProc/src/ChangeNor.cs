/*
 * Task that inverts an image's colours by passing it to ImageProcess.SetInvertUnsafe and returning
 * that result unchanged; it keeps no state of its own.
 */
using System.Drawing;

namespace ComImgProc
{
    /// <summary>
    /// 反相或者底片效果任务
    /// </summary>
    public class ChangeNor : Task
    {
        public ChangeNor()
        {
            this.Name = TaskName.CHANGE_NOR;
            this.Type = TaskType.CHANGE_NOR;
            this.Priority = Task.PrioriyOne;
        }

        public Image SetNor(Image srcImage)
        {
            return ImageProcess.SetInvertUnsafe(srcImage);
        }
    }
}
