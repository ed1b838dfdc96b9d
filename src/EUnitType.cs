/*
 * Chooses between kN and kPa units, as 0 and 1.
 */
namespace SelvaDex
{
    // <summary>
    // 单位类型
    // <para> kN </para>
    // <para> kPa </para>
    // </summary>
    public enum EUnitType
    {
        kN = 0,
        kPa = 1
    }
}
