using System;
namespace SelvaDex
{
    [Serializable]
    public class CPLTLog
    {
        /// <summary>
        /// 行序号
        /// </summary>
        public int Seq;
        /// <summary>
        /// LOG格式 
        ///     LV.2014/1/24 13:47:50:590->61442-00-09-33-53-00-0233-0230-0234-0231-0232-0238-0237-023E-0239
        ///     LD.2014/1/24 13:47:50:590->840   ...
        /// </summary>
        public string Time;
        /// <summary>
        /// 数据
        /// </summary>
        public string Data;

        public CPLTLog()
        {

        }
    }//end class
}
