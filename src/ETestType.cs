namespace SelvaDex
{
    // <summary>
    // 测试方式（反力类型）<br />
    // <para>DOWN_AXIS 下压式反力  </para>
    // <para>UP_AXIS 上抬式反力  </para>
    // <para>BALANCE_AXIS 平衡式反力  </para>
    // <para>COMPOSITE_AXIS 复合式反力  </para>
    // <para>HORI_AXIS 侧向水平反力</para>
    // </summary>
    public enum ETestType
    {
        /// <summary>
        /// 下压式反力
        /// </summary>
        DOWN_AXIS = 1,

        /// <summary>
        /// 上抬式反力
        /// </summary>
        UP_AXIS = 2,

        /// <summary>
        /// 平衡式反力
        /// </summary>
        BALANCE_AXIS = 3,

        /// <summary>
        /// 复合式反力
        /// </summary>
        COMPOSITE_AXIS = 4,

        /// <summary>
        /// 侧向水平反力
        /// </summary>
        HORI_AXIS = 5,

        // 报告布局按试验类型编号（tid）区分曲线标题
        STATIC_UCZ = 0,
        CYCLIC_UCZ = 1,
        CYCLIC_UCX = 2,
        STATIC_SYM = 5,
        STATIC_ASYM = 6,
        BIDREC_SYM = 7,
        BIDREC_ASYM = 8,
        ORET_SYM = 9,
        ORET_ASYM = 11,
        BASE_HALTUNE_SYM = 13,
        BASE_HALTUNE_ASYM = 14,
        BASE_NOHALTUNE_OFFSHORE = 15,
        LATENT_ULTIMATE_SYM = 10,
        LATENT_ULTIMATE_ASYM = 12
    }
}
