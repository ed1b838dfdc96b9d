namespace SelvaDex
{
    // <summary>
    // 油压传感器压力类型（sensorPressureType）：D501 为力传感器模式
    // </summary>
    public enum EPressureType
    {
        D501 = 2
    }
}
