using System;
using System.Collections.Generic;
namespace SelvaDex
{
    [Serializable]
    public class CPLTTestInfo
    {
        public string SltId;
        public int TestId;
        public string TestName;
        public int StandardId;
        public string StandardName;
        public EUnitType UnitId;
        public string UnitName;
        public int PressureSensorId;
        public string ForceSensorId;
        public string SlcId;
        /// <summary>
        /// 测试平台轴线荷载偏数量
        /// </summary>
        public int OffsetNum;
        /// <summary>
        /// 上拔数据偏数量
        /// </summary>
        public int UpOffsetNum;
        /// <summary>
        /// 下拉数据偏数量
        /// </summary>
        public int DownOffsetNum;
        /// <summary>
        /// 复合数据偏数量
        /// </summary>
        public int MonitorOffsetNum;
        public float MaxLoad = -1;
        /// <summary>
        /// 单位沉降 mm
        /// </summary>
        public float MaxOffset = 50.0f;
        /// <summary>
        /// 第一级位移大小
        /// </summary>
        public float FirstMaxOffset = 50.0f;
        /// <summary>
        /// 第二级位移大小
        /// </summary>
        public float SecondMaxOffset = 50.0f;
        /// <summary>
        /// 与位移传感器相反的负位移大小
        /// </summary>
        public float NegativeOffset = 0.0f;
        /// <summary>
        /// 加载极限值
        /// </summary>
        public float LoadMaxDistance = 0.0f;
        /// <summary>
        /// 卸载极限值
        /// </summary>
        public float UnloadMaxDistance = 0.0f;
        public float Ep = 1.0f;
        public float UpPileLength = 1.0f;
        public float Omega = 1.0f;
        public float PileDensity = 2.4f; //桩的密度 dynamic

        public List<string> OffsetSensorIds;
        /// <summary>
        /// 传感器序号: 需要根据该数组记录传感器状态
        /// </summary>
        public List<int> OffsetDataSeq;
        /// <summary>
        /// 暂时存储文件传递数据
        /// </summary>
        public string OffsetDataSeqStr;
        public string PrjName;
        /// <summary>
        /// 测试开始时间定义: 上拔测试开始时间
        /// </summary>
        public string TestTime;
        public string SerioNo;
        public string PChSensorNo;
        /// <summary>
        /// 换算系数 MPa KN
        /// </summary>
        public float PressConvertRatio;
        /// <summary>
        /// 位移清0标识: 获取初始位移
        /// </summary>
        public List<float> OriginGOffset;
        /// <summary>
        /// 桩面形状: 0:圆形, 1:方形
        /// </summary>
        public int PanelType;
        /// <summary>
        /// 桩面形状名称
        /// </summary>
        public string PanelName;
        /// <summary>
        /// 桩面积
        /// </summary>
        public float PanelArea;
        /// <summary>
        /// 桩编号
        /// </summary>
        public string PileNo;
        /// <summary>
        /// 桩入土长度 m
        /// </summary>
        public float PileLen;
        /// <summary>
        /// 桩直径 m
        /// </summary>
        public float PileDiam;
        /// <summary>
        /// 设计荷载
        /// </summary>
        public float DesignLoad;
        /// <summary>
        /// 判断上拔下拉标记
        /// </summary>
        public int Phase;
        /// <summary>
        /// grade number?load step
        /// </summary>
        public int Grade;
        /// <summary>
        /// 设备厂家
        /// </summary>
        public string DeviceOem;
        /// <summary>
        /// 用户单位
        /// </summary>
        public string UserUnit;
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName;
        /// <summary>
        /// 规范标准
        /// </summary>
        public string Standard;
        /// <summary>
        /// 压力传感器
        /// </summary>
        public string PressureId;
        /// <summary>
        /// 天平/设备比
        /// </summary>
        public string DeviceRatio;
        /// <summary>
        /// 天平/千斤顶比
        /// </summary>
        public string JackRatio;
        /// <summary>
        /// 测试设备型号
        /// </summary>
        public string DevicdType;
        /// <summary>
        /// 偏数型号
        /// </summary>
        public string OffsetId;
        public uint sensorPressureType;  //油压传感器压力类型
        public enum EPRESSURE_TYPE { PRESSURE_TYPE_SENSOR_FINAL = 2 }
        public List<int> sensorForceInfoStrs;

        public bool Reverse = false; //是否使用摩尔法反转曲线
        public List<CPLTMarkPoint> MarkPointList = new List<CPLTMarkPoint>();
        public List<CPLTMarkPoint> EcoMarkPointList = new List<CPLTMarkPoint>();


        public float JackK=1.0f;
        public float JackB=0f;

        public CPLTTestInfo()
        {
            OffsetSensorIds = new List<string>();
            OffsetDataSeq = new List<int>();
            OriginGOffset = new List<float>();
            sensorForceInfoStrs = new List<int>();
        }
    }//end class
}
