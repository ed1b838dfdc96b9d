namespace SelvaDex
{
    // <summary>
    // 试验类型编号（.PLT testType 的 tid）<br />
    // <para>0 单桩竖向抗压静载试验，3 自平衡法；kN 单位：0,1,2,3,10,12；kPa 单位：4-9,11,13,15</para>
    // </summary>
    public enum ETestId
    {
        UploadLoad = 1,
        UploadLoad2 = 2,
        BalanceLoad = 3,
        Composite = 4,
        CompressiveComposite = 5,
        Uplift2 = 6,
        PenetrateComposite = 7,
        CompressiveSquare = 8,
        Resistance8Lock = 9,
        HorizontalThrust = 10,
        UpliftResistance = 11,
        AntiBroken = 12,
        Offset2LocksCyclic = 14,
        Steady = 15
    }
}
