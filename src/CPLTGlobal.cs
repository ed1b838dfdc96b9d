/*
 * Provides shared static values and a bounded undo/redo history of CPLTData. CPLTUndoRedo owns two
 * CPLTDataCacheStack instances. Undo moves the caller's current data onto the redo stack and hands
 * back the top of the undo stack, and Redo does the reverse. Each stack holds at most twenty
 * entries and drops the oldest when it grows past that.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;

namespace SelvaDex
{
    public class CPLTGlobal
    {
        /// <summary>
        /// 转换系数
        /// </summary>
        static public Single Factor = 0.352778f; 

        public static class EPressureType
        {
            public const uint RotatingPressure = 2;
        }

        /// <summary>
        /// 生成随机数的方法是求全球唯一标识的每个字母的值,然后相加
        /// </summary>
        /// <returns>0-32767 的Int</returns>
        static public int GetRandomValue()
        {
            // Each call builds a new Guid, encodes its text with the system default encoding and
            // returns the sum of all the resulting byte values, so the result is never negative
            // and depends only on the Guid's characters.
            byte[] buf = System.Text.Encoding.Default.GetBytes((Guid.NewGuid().ToString()));
            int count = 0;
            for (int i = 0; i < buf.Length; ++i)
            {
                count += buf[i];
            }
            return count;
        }
                
        /// <summary>
        /// Report配置文件路径
        /// </summary>
        static public string ReportLayoutPath = System.AppDomain.CurrentDomain.BaseDirectory + "report.cfg";

        /// <summary>
        /// 配置文件路径
        /// </summary>
        static public string ConfigPath = System.AppDomain.CurrentDomain.BaseDirectory + "sys.cfg";
        
        /// <summary>
        /// 最近文件路径
        /// </summary>
        static public string RecentFilePath = System.AppDomain.CurrentDomain.BaseDirectory + "recentFiles.ini";
    }



    /// <summary>
    /// 撤销重做类
    /// </summary>
    public class CPLTUndoRedo
    {
        public CPLTDataCacheStack UndoStack = new CPLTDataCacheStack();
        public CPLTDataCacheStack RedoStack = new CPLTDataCacheStack();
        
        /// <summary>
        /// Does nothing when obj is null or the undo stack is empty, leaving obj unchanged.
        /// Otherwise the current data is pushed onto the redo stack before obj is replaced, so a
        /// following Redo can return to it.
        /// </summary>
        public void Undo(ref CPLTData obj)
        {
            if (obj == null || UndoStack.Count() == 0)
                return;
            RedoStack.Push(obj);
            obj = UndoStack.Pop();
        }
        public void Redo(ref CPLTData obj)
        {
            if (obj == null || RedoStack.Count() == 0)
                return;
            UndoStack.Push(obj);
            obj = RedoStack.Pop();
        }
        public void Clear()
        {
            UndoStack.Clear();
            RedoStack.Clear();
        }
    }
    /// <summary>
    /// 撤销重做对象的缓存栈
    /// </summary>
    public class CPLTDataCacheStack
    {
        private List<CPLTData> _dataCacheList = new List<CPLTData>();
        /// <summary>
        /// Push trims the list once it exceeds this length, so the 21st push drops the entry that
        /// was pushed earliest.
        /// </summary>
        private int _maxLength = 20;//最多允许保存20步的数据备份 大于20就删除旧数据
        /// <summary>
        /// Holds the type passed to the most recent Push; Undo and Redo push without a type, which
        /// resets it to -1.
        /// </summary>
        public int Type = -1;
        /// <summary>
        /// 从栈顶压入对象
        /// </summary>
        /// <param name="obj"></param>
        public void Push(CPLTData obj, int type = -1)
        {
            Type = type;
            // Index 0 is the top of the stack; what is stored is the value returned by
            // CPLTData.Clone for obj.
            _dataCacheList.Insert(0, CPLTData.Clone<CPLTData>(obj));
            if (_dataCacheList.Count > _maxLength)
            {
                _dataCacheList.RemoveAt(_maxLength);
            }
        }
        /// <summary>
        /// 从栈顶取出对象
        /// </summary>
        /// <returns></returns>
        public CPLTData Pop()
        {
            if (_dataCacheList.Count == 0)
                return null;
            else
            {
                CPLTData ret = CPLTData.Clone<CPLTData>(_dataCacheList[0]);
                _dataCacheList.RemoveAt(0);
                return ret;
            }
        }

        /// <summary>
        /// 栈中对象数
        /// </summary>
        /// <returns></returns>
        public int Count()
        {
            return _dataCacheList.Count;
        }

        /// <summary>
        /// 清除所有缓存对象
        /// </summary>
        public void Clear()
        {
            _dataCacheList.Clear();
        }
    }

    
}
