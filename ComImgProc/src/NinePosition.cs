/*
 * Nine anchor points of a three-by-three grid, used to place crops, overlays and text.
 */
namespace ComImgProc
{
    /// <summary>
    /// 定位方式
    /// </summary>
    public enum NinePosition
    {
        TOP_LEFT,
        TOP_MIDDLE,
        TOP_RIGHT,
        MIDDLE_LEFT,
        CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_MIDDLE,
        BOTTOM_RIGHT
    }
}
