/*
 * Defines the user display settings and stores them as a binary file at CPLTGlobal.ConfigPath
 * using BinaryFormatter. Reading goes through a binder that accepts only CPLTSystemConfig. A
 * missing or unreadable file yields default settings and a false result, so callers such as the
 * CPLTController constructors always receive a usable object.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SelvaDex {
    /// <summary>
    /// 系统配置类
    /// </summary>
    [Serializable]
    public class CPLTSystemConfig {
        public bool SysDisplayTime = false; // 显示waiter1 上的时间而不是 测试时间（命令时间）
        public bool SysDisplayTestDetails = false;
        public bool SysDisplayThousandth = false;
        public bool SysHighprecisionDP = false; // 高精度浮点数显示

        public bool SysDisplayRealValue = false; // 显示真实值,去除所有缓存

        public bool SysDataRecovery = false; // 数据还原
        /// <summary>
        /// These are standard .NET numeric format strings; for example, "F2" turns 3.14159 into
        /// "3.14" and "F0" turns it into "3".
        /// </summary>
        public string SysDisplayFormat = "F2"; // 显示格式

        public string SysSampleDisplayFormat = "F0"; // samples line 显示格式

        public string SysControlLoadDisplayFormat = "F0"; // controlLoad 显示格式
        public bool SysDisplayPressure = false; // 显示转换后的值还是转换前的值  true 表示载荷,  false 表示Load
        public bool SysDisplayTimeShowMinute = false; // 显示时间时区分分和秒
        public bool SysShowTheZeroHourData = true;
        public string CloudDevNo = "";
      
    }

    /// <summary>
    /// 只允许反序列化系统配置类
    /// </summary>
    internal sealed class CSystemConfigBinder : SerializationBinder {
        /// <summary>
        /// Only the type name is compared, and the assembly name is ignored; any other name throws
        /// SerializationException, which ReadSystemConfig catches and turns into defaults.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName) {
            if (typeName == typeof(CPLTSystemConfig).FullName) {
                return typeof(CPLTSystemConfig);
            }
            throw new SerializationException("Type not allowed: " + typeName);
        }
    }

    /// <summary>
    /// 系统配置文件的序列化
    /// </summary>
    public class CSystemSerialize {
        /// <summary>
        /// 读取配置
        /// </summary> 
        /// <returns>配置结构</returns>
        public static bool ReadSystemConfig(out CPLTSystemConfig config) {
            // A missing file is not an error: defaults are returned with false, so the out value
            // is assigned on every path.
            string path = CPLTGlobal.ConfigPath;
            if (!File.Exists(path)) {
                config = new CPLTSystemConfig();
                return false;
            }
            try {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new CSystemConfigBinder();
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
                    // The as cast yields null instead of throwing if the stream's root object is
                    // not a CPLTSystemConfig.
                    config = formatter.Deserialize(stream) as CPLTSystemConfig;
                    stream.Close();
                }
            } catch (Exception e) {
                config = new CPLTSystemConfig();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存配置
        /// </summary> 
        /// <returns>是否保存</returns>
        public static bool SaveSystemConfig(CPLTSystemConfig config) {
            // FileMode.Create creates the file or overwrites an existing one; any exception during
            // writing makes the method return false.
            string path = CPLTGlobal.ConfigPath;
            try {
                IFormatter formatter = new BinaryFormatter();
                FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write);
                formatter.Serialize(stream, config);
                stream.Close();
            } catch (Exception e) {
                return false;
            }
            return true;
        }
    }
}
