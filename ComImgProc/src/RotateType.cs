namespace ComImgProc
{
    /// <summary>
    /// 旋转/翻转类型，由Rotate.GetRotateFlipType转为GDI+的RotateFlipType
    /// </summary>
    public enum RotateType
    {
        /// <summary>
        /// Under GDI+ the FlipY and FlipXY members duplicate earlier transforms. For example,
        /// RotateNoneFlipY equals Rotate180FlipX.
        /// </summary>
        RotateNoneFlipNone,
        Rotate90FlipNone,
        Rotate180FlipNone,
        Rotate270FlipNone,
        RotateNoneFlipX,
        Rotate90FlipX,
        Rotate180FlipX,
        Rotate270FlipX,
        RotateNoneFlipY,
        Rotate90FlipY,
        Rotate180FlipY,
        Rotate270FlipY,
        RotateNoneFlipXY,
        Rotate90FlipXY,
        Rotate180FlipXY,
        Rotate270FlipXY
    }
}
