/*
 * Places text left, centred or right of a reference point, with values 0, 1 and 2.
 */
namespace SelvaDex
{
    // <summary>
    // 文字相对参考点的位置
    // <para> Left 左对齐 </para>
    // <para> Center 中心对齐 </para>
    // <para> Right 右对齐 </para>
    // </summary>

    public enum ETextAlign
    {
        Left = 0,
        Center,
        Right,
    }
}
