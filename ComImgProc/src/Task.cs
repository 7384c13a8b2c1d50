using System;

namespace ComImgProc
{
    /// <summary>
    /// 任务类，用于执行一个一个的任务
    /// </summary>
    public abstract class Task : IComparable<Task>, IEquatable<Task>
    {
        /// <summary>
        /// 优先级
        /// </summary>
        public const int PrioriyZero = 0;
        /// <summary>
        /// A lower number sorts first under CompareTo, so PrioriyZero comes before PrioriyOne.
        /// </summary>
        public const int PrioriyOne = 1;
        public const int PrioriyTwo = 2;
        public const int PrioriyThree = 3;

        /// <summary>
        /// 任务名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 任务类型
        /// </summary>
        public TaskType Type { get; set; }

        /// <summary>
        /// 任务操作的提示信息
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// 任务操作的优先级
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// 是否勾选
        /// </summary>
        public bool Checked { get; set; }

        /// <summary>
        /// 对于一个任务实例，比较另外一个任务实例的优先级，
        /// 如果比实例的优先级高，则返回负数，
        /// 否则返回正数
        /// </summary>
        /// <param name="obj">另外一个比较的任务实例</param>
        /// <returns>比较的结果：
        /// -1：比实例的优先级高；
        /// 0：二者优先级相同；
        /// 1：比实例的优先级低
        /// </returns>
        public int CompareTo(Task obj)
        {
            int result = 0;
            // Comparing a null obj throws a NullReferenceException.
            if (Priority < obj.Priority)
            {
                result = -1;
            }
            else if (Priority == obj.Priority)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// 比较的结果是类型相同或者名称相同，则认为二者相等，否则认为二者不等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(Task obj)
        {
            bool result = false;
            // Tasks count as equal when either the type or the name matches, so two tasks with the
            // same type but different names are still equal. Object.Equals and GetHashCode are not
            // overridden to match.
            if (obj.Type == this.Type || obj.Name == this.Name)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 序列化成字符串
        /// </summary>
        /// <returns>字符串</returns>
        public virtual string Serialize()
        {
            // The base returns null; subclasses that support serialization must override this.
            return null;
        }

        /// <summary>
        /// 反序列化成对象
        /// </summary>
        /// <param name="content">字符串</param>
        /// <returns>任务对象</returns>
        public virtual Task Deserialize(string content)
        {
            return null;
        }
    }
}
