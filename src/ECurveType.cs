/*
 * Names the curve kinds for a plate load test, numbered from 0 in declared order.
 */
namespace SelvaDex
{
    // <summary>
    // PLT曲线类型
    // <para>Qs_CURVE</para>
    // <para>slgQ_CURVE</para>
    // <para>slgt_CURVE</para>
    // <para>HtY0_CURVE</para>
    // <para>HY0H_CURVE</para>
    // <para>EcoQs_CURVE</para>
    // </summary>
    public enum ECurveType
    {
        Qs_CURVE = 0,
        slgQ_CURVE,
        slgt_CURVE,
        HtY0_CURVE,
        HY0H_CURVE,

        /// <summary>
        /// Takes the value 5 implicitly, so inserting a member above it renumbers it.
        /// </summary>
        EcoQs_CURVE,
    }
}
