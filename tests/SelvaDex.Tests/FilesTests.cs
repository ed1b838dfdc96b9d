/*
 * Checks that sample_down.PLT loads into 37 readings in nine grades, with the expected loads,
 * settlement average and test type.
 */
using System;
using System.IO;
using System.Linq;
using SelvaDex;
using Xunit;

namespace SelvaDex.Tests
{
    public class FilesTests
    {
        internal static string Sample(string name)
        {
            // Sample files sit in a data folder beside the test assembly; the other test classes
            // find them through this method.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        [Fact]
        public void LoadFileReadsGradesLoadsAndSettlements()
        {
            CPLTData data = new CPLTData();
            Assert.True(data.LoadFile(Sample("sample_down.PLT")));

            var grades = data.GetRecordsByGrade(false, null);
            Assert.Equal(37, data.CurSampleData.Count);
            Assert.Equal(new float[] { 0, 800, 1200, 1600, 2000, 2400, 1600, 800, 0 },
                grades.Select(g => g.Last().ControlLoad).ToArray());
            // 2400 kN 级最后一次读数：(8.87 + 7.96 + 8.52 + 8.13) / 4
            Assert.Equal(8.37f, grades[5].Last().DownTotalAverage, 2);
            Assert.Equal(ETestType.DOWN_AXIS, data.GetTestType());
        }
    }
}
