/*
 * Gives the A4 sheet size in millimetres, as enum values that need an int cast to use as numbers.
 */
namespace SelvaDex
{
    /// <summary>
    /// A4纸张大小
    /// Width 210mm  宽
    /// Height 297mm 高
    /// </summary>
    public enum EA4Paper
    {
        Width = 210,
        Height = 297
    }
}
