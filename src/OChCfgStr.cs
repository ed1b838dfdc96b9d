/*
 * Holds one channel's number, function and direction settings, all defaulting to zero.
 */
namespace SelvaDex
{
    public class OChCfgStr
    {
        //Num大于0为应变式传感器通道配置, 小于0为高频数据通道
        public int ChnlNum = 0;
        //功能
        public int Function = 0;
        //方向
        public int Direction = 0;
        public int Dir2 = 0;
    }
}
