namespace ComImgProc
{
    /// <summary>
    /// 任务类型，与TaskName中的任务名一一对应
    /// </summary>
    public enum TaskType
    {
        CHANGE_FILE_NAME,
        CHANGE_FILE_TYPE,
        CHANGE_SIZE,
        /// <summary>
        /// ADD_TEXT and ADD_BACKGROUND are the only types MainForm reopens for editing.
        /// </summary>
        ADD_TEXT,
        ADD_IMAGE,
        ROTATE_FLIP,
        CHANGE_GRAY,
        CHANGE_NOR,
        ADD_BACKGROUND,
        CLIP,
        WRAP_BORDER
    }
}
