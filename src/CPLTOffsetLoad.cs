namespace SelvaDex
{
    /// <summary>
    /// 偏置(Offset)&荷载(Load)
    /// </summary>
    public class CPLTOffsetLoad
    {
        /// <summary>
        /// 偏置
        /// </summary>
        public float Offset;
        /// <summary>
        /// 荷载
        /// </summary>
        public float Load;
        public CPLTOffsetLoad()
        {

        }
    }//end class
}
