/*
 * Builds a fixed reading schedule for one static load test from four selector values. The
 * constructor first switches on the test type. It then picks a branch by looking for a standard
 * code inside the standard name, and some branches narrow further by speed type and record method.
 * The chosen branch appends literal interval values to the public lists and sets the four public
 * integers; nothing is computed, so every schedule is a hand-written table. The object has no
 * other methods, so the whole result is whatever these public fields hold after construction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// Holds the result as public, mutable fields. The lists are created by their field
    /// initializers, so every new instance starts with empty lists and never shares intervals with
    /// another instance. Because the constructor only appends, two objects built from the same
    /// arguments hold equal but separate schedules.
    /// </summary>
    public class CPLTReadInterval
    {
        /// <summary>
        /// Ordered intervals between readings within one load step. In many branches the list
        /// starts with 0 and its entries add up to LoadTimeLength, for example
        /// 0+5+10+15+15+15+30+30 = 120. Some branches start without a 0, such as 5,10,15,15,15,
        /// which sums to 60.
        /// </summary>
        public List<int> LoadIntervals = new List<int>();       //每一级荷载加载时间
        /// <summary>
        /// Same shape as LoadIntervals, but for unload steps. Several branches leave it empty. In
        /// most of those, UnLoadTimeLength, UnLoadEndInterval and UnLoadEndTime are all left at 0
        /// as well.
        /// </summary>
        public List<int> UnLoadIntervals = new List<int>();     //全部完成时，每一级荷载卸载时间
        /// <summary>
        /// Only the two JTG3223-2021 branches under test type 11 fill this list, both with
        /// 0,10,20,30,60,60. Every other selection leaves it empty, so readers of this field see
        /// Count 0 for all other schedules.
        /// </summary>
        public List<int> LastUnLoadIntervals = new List<int>(); //最终卸载完成时的时间

        /// <summary>
        /// A single value, not a list, and it is not derived from UnLoadIntervals. For example, the
        /// GB50007-2011 branch of test type 0 sets it to 120, while its largest unload entry is 30.
        /// </summary>
        public int UnLoadEndInterval = 0;    //卸载达到稳定结束的时间
        /// <summary>
        /// Set per branch. The values 180, 120, 75, 60, 30 and 20 all occur, and 0 is used in every
        /// branch that defines no unload schedule and in both JTG3223-2021 tables.
        /// </summary>
        public int UnLoadEndTime =0;     //总的时间

        /// <summary>
        /// A literal set next to LoadIntervals, not the sum of the list, so editing a list does not
        /// change this value. The values used are 20, 40, 60, 90 and 120.
        /// </summary>
        public int LoadTimeLength = 0;   //加载达到稳定结束的时间
        /// <summary>
        /// A literal like LoadTimeLength. The values used are 0, 15, 20, 30 and 60. It is 0 in the
        /// branches with no unload steps and also in both JTG3223-2021 tables, even though those
        /// tables do fill UnLoadIntervals.
        /// </summary>
        public int UnLoadTimeLength = 0;   //卸载达到稳定结束的时间
        /// <summary>
        /// Fills every field in one pass from the four selectors. testType picks the case, and
        /// standardName is matched with string.Contains. That is an ordinal, case-sensitive
        /// substring test, so spaces and slashes must match as written: "DB 32/T 3916-2020" has
        /// spaces, while "JGJ/T3512-2020" has none. Within a case, the first matching branch wins.
        /// There is no default case and no final else, so an unknown type or standard leaves every
        /// list empty and every integer at 0, and no error is raised.
        /// </summary>
        public CPLTReadInterval(int testType, string standardName, int speedType, int recordMethod)
        {
            // A null standardName makes the first Contains call throw NullReferenceException
            // whenever testType is one of the listed cases. For any other testType, standardName
            // is never touched.
            switch (testType)
            {
                // Test type 0 covers the most standards. It is the only case that reads
                // recordMethod, and only in its DB 32/T 3916-2020 branch.
                case 0:
                    if (standardName.Contains("JGJ106-2014"))
                    {
                        // speedType is compared only with 0, so any nonzero value, not just 1,
                        // reaches the table in the else.
                        if (speedType == 0)//测试速度按照慢速维持荷载法
                        {
                            // Load 0+5+10+15+15+15+30+30 = 120 and unload 0+15+15+30 = 60, which
                            // match the LoadTimeLength and UnLoadTimeLength set just below.
                            // UnLoadEndInterval equals the last unload entry, 30.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);
                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else //测试速度按照快速维持荷载法
                        {
                            // The fast table has no leading 0. Load 5+10+15+15+15 = 60 and unload
                            // 5+10+15 = 30 match the lengths of 60 and 30. UnLoadEndInterval
                            // equals the last unload entry, 15.
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);


                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(15);
                            UnLoadEndInterval = 15;
                            UnLoadEndTime = 60;
                            UnLoadTimeLength = 30;
                            LoadTimeLength = 60;
                        }
                    }
                    else if (standardName.Contains("SJG09-2020"))
                    {
                        // The slow SJG09-2020 table is identical to the slow JGJ106-2014 table
                        // above; only the fast table differs.
                        if (speedType == 0)//测试速度按照慢速维持荷载法
                        {
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);
                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else //测试速度按照快速维持荷载法
                        {
                            // Fast SJG09-2020 loads at an even pace: 0 followed by six entries of
                            // 10, which sums to 60 and matches LoadTimeLength. Its unload list
                            // 0,5,10,15,30,30,30 sums to 120, the value given to UnLoadEndTime,
                            // while UnLoadTimeLength is set to 15.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(10);


                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);
                            UnLoadIntervals.Add(30);
                            UnLoadIntervals.Add(30);

                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 120;
                            UnLoadTimeLength = 15;
                            LoadTimeLength = 60;
                        }
                    }
                    else if (standardName.Contains("JGJ/T3512-2020"))
                    {
                        // JGJ/T3512-2020 has one table and does not read speedType here. Its
                        // values repeat the slow JGJ106-2014 table: 120 for loading and 60 for
                        // unloading.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("GB50007-2011"))
                    {
                        // GB50007-2011 starts with three readings of 5 instead of 0,5,10, and the
                        // sum is still 5+5+5+15+15+15+30+30 = 120. The unload list has no leading
                        // 0 (15+15+30 = 60). UnLoadEndInterval is 120, larger than any unload
                        // entry.
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 120;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("JGJ79-2012"))
                    {
                        // JGJ79-2012 and JGJ340-2015 below share the load list 5,10,15,15,15,30,30
                        // (sum 120) and the unload list 15,15,30 (sum 60). The only difference is
                        // UnLoadEndInterval: 120 here and 60 for JGJ340-2015.
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 120;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("JGJ340-2015"))
                    {
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        // This is the one value that sets the JGJ340-2015 branch apart from the
                        // JGJ79-2012 branch above.
                        UnLoadEndInterval = 60;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("DBJT15-60-2019"))
                    {
                        // DBJT15-60-2019 splits on speedType. The slow table repeats 5 twice
                        // before reaching 10, and its unload list 0+5+10+15+30 = 60 matches
                        // UnLoadTimeLength.
                        if (speedType == 0)
                        {
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);


                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else //测试速度按照快速维持荷载法
                        {
                            // Fast DBJT15-60-2019: load 0+5+10+15+15+15 = 60 and unload 0+5+10 =
                            // 15 match LoadTimeLength 60 and UnLoadTimeLength 15. UnLoadEndTime is
                            // 75, which equals 60 + 15 here.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);


                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadEndInterval = 15;
                            UnLoadEndTime = 75;
                            UnLoadTimeLength = 15;
                            LoadTimeLength = 60;
                        }

                    }
                    else if (standardName.Contains("DB 32/T 3916-2020"))
                    {
                        // With speedType 0, recordMethod 0 or 1 picks one of the first two tables.
                        // Every other combination falls to the final else, including any nonzero
                        // speedType whatever recordMethod is, and speedType 0 with a recordMethod
                        // other than 0 or 1.
                        if (speedType == 0 && recordMethod == 0)//测试速度按照慢速维持荷载法
                        {
                            // Slow table with three 5s: 0+5+5+5+15+15+15+30+30 = 120, and unload
                            // 0+15+15+30 = 60.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);

                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else if (speedType == 0 && recordMethod == 1)//每0.5h加10%设计荷载
                        {
                            // Twenty-four entries of 5 after the leading 0 make 120, and twelve
                            // unload entries of 5 make 60, matching both lengths.
                            // UnLoadEndInterval is the same step of 5.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadEndInterval = 5;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else//每1h加10%设计荷载
                        {
                            // Twelve entries of 5 make 60 for loading, and four make 20 for
                            // unloading. In this table the unload list sum, UnLoadEndTime and
                            // UnLoadTimeLength are all 20.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(5);
                            UnLoadEndInterval = 5;
                            UnLoadEndTime = 20;
                            UnLoadTimeLength = 20;
                            LoadTimeLength = 60;
                        }


                    }
                    // If no standard in this case matched, execution still reaches this break with
                    // every field left at its initial value.
                    break;
                // Test type 1 ignores speedType except in the DBJT15-60-2019 branch and never
                // reads recordMethod, so DB 32/T 3916-2020 here yields a single table. JGJ79-2012
                // and JGJ340-2015 are not handled in this case and produce an empty result.
                case 1:
                    if (standardName.Contains("JGJ106-2014"))
                    {
                        // JGJ106-2014, SJG09-2020, JGJ/T3512-2020 and DB 32/T 3916-2020 all give
                        // this same table under test type 1: load sum 120 and unload sum 60.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("SJG09-2020"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("JGJ/T3512-2020"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("GB50007-2011"))
                    {
                        // This is the same GB50007-2011 table as under test type 0, including
                        // UnLoadEndInterval 120 and an unload list without a leading 0.
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 120;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("DBJT15-60-2019"))
                    {
                        if (speedType == 0)
                        {
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);


                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else //测试速度按照快速维持荷载法
                        {
                            // This differs from the fast DBJT15-60-2019 table of test type 0. The
                            // unload list gains a fourth entry, 15, for a sum of 30;
                            // UnLoadEndInterval is 30 rather than 15 and UnLoadEndTime is 60
                            // rather than 75, while UnLoadTimeLength stays 15.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);


                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(15);
                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 60;
                            UnLoadTimeLength = 15;
                            LoadTimeLength = 60;
                        }

                    }
                    else if (standardName.Contains("DB 32/T 3916-2020"))
                    {
                        // A single table whatever speedType and recordMethod are, unlike the
                        // three-way split for this standard under test type 0.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    break;
                // Test type 2 handles only GB50007-2011 and defines loading only: 0+5+5+5+5 = 20,
                // which equals LoadTimeLength. UnLoadIntervals stays empty, and the three unload
                // integers are set to 0, a value they already held from their initializers.
                case 2:
                    if (standardName.Contains("GB50007-2011"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);

                        UnLoadEndInterval = 0;
                        UnLoadEndTime = 0;
                        UnLoadTimeLength = 0;
                        LoadTimeLength = 20;
                    }

                    break;

                // Test type 3 covers six standards. JT/T738-2009 has its own short table, and the
                // other five share one table, differing only in the standard code matched.
                case 3:
                    if (standardName.Contains("JT/T738-2009"))
                    {
                        // Load 0+5+10+15+15+15 = 60, and the unload list uses the same entries, so
                        // it also sums to 60; both match their lengths. UnLoadEndInterval 30 is
                        // not an entry of the unload list.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(5);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 120;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("JGJ/T 403-2017"))
                    {
                        // This table is shared by JGJ/T 403-2017, DB45/T 564-2009, DBJ/T
                        // 45-031-2016, DBJ 52/T079-2016 and DBJ 50-200-2014. All five set
                        // LoadTimeLength to 60 and unload 0+15+15+30 = 60, with end interval 30
                        // and end time 180.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("DB45/T 564-2009"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("DBJ/T 45-031-2016"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("DBJ 52/T079-2016"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("DBJ 50-200-2014"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    break;
                // Test type 4 uses long, uniform steps of 30. JGJ79-2012 loads 0+30+30 = 60 and
                // unloads 0+30 = 30. JGJ340-2015 adds one more unload entry of 30, for a sum of
                // 60, and raises UnLoadEndInterval to 120.
                case 4:
                    if (standardName.Contains("JGJ79-2012"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(30);

                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 30;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("JGJ340-2015"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(30);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 120;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 60;
                    }
                    break;
                // In test type 5, GB50007-2011 and JGJ340-2015 share a table: load
                // 0+10+10+10+15+15+30 = 90 and unload 0+10+20+30 = 60. A LoadTimeLength of 90
                // appears only here and in test type 12.
                case 5:
                    if (standardName.Contains("GB50007-2011"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(20);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 60;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 90;
                    }
                    else if (standardName.Contains("JGJ340-2015"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(20);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 60;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 90;
                    }
                    else if (standardName.Contains("DB 32/T 3916-2020"))
                    {
                        // DB 32/T 3916-2020 loads 10+10+10+15+15+30+30 = 120 with no leading 0 and
                        // adds no unload entries, so the unload list is empty and all unload
                        // values are 0 for this standard.
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadEndInterval = 0;
                        UnLoadEndTime = 0;
                        UnLoadTimeLength = 0;
                        LoadTimeLength = 120;
                    }
                    break;
                // All three test type 6 branches are identical: the same 120 load list without a
                // leading 0 and no unload schedule. The result therefore does not depend on which
                // of the three standards matched.
                case 6:
                    if (standardName.Contains("GB50007-2011"))
                    {
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadEndInterval = 0;
                        UnLoadEndTime = 0;
                        UnLoadTimeLength = 0;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("JGJ340-2015"))
                    {
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadEndInterval = 0;
                        UnLoadEndTime = 0;
                        UnLoadTimeLength = 0;
                        LoadTimeLength = 120;
                    }
                    else if (standardName.Contains("DB 32/T 3916-2020"))
                    {
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadEndInterval = 0;
                        UnLoadEndTime = 0;
                        UnLoadTimeLength = 0;
                        LoadTimeLength = 120;
                    }
                    break;

                // Test type 7 uses steps of 10 throughout, and unlike most cases its unload lists
                // have no leading 0. GB50007-2011 loads 0+10+10+10 = 30 with LoadTimeLength set to
                // 60.
                case 7:
                    if (standardName.Contains("GB50007-2011"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        // Unload 10+10+10 = 30 is the value given to both UnLoadTimeLength and
                        // UnLoadEndTime, and UnLoadEndInterval equals the step of 10.
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);

                        UnLoadEndInterval = 10;
                        UnLoadEndTime = 30;
                        UnLoadTimeLength = 30;
                        LoadTimeLength = 60;
                    }
                    else if (standardName.Contains("JGJ340-2015"))
                    {
                        // JGJ340-2015, DBJT15-60-2019 and DB 32/T 3916-2020 share this table
                        // exactly: a fourth load entry of 10 makes 0+10×4 = 40, matching
                        // LoadTimeLength 40.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadEndInterval = 10;
                        UnLoadEndTime = 30;
                        UnLoadTimeLength = 30;
                        LoadTimeLength = 40;
                    }
                    else if (standardName.Contains("DBJT15-60-2019"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadEndInterval = 10;
                        UnLoadEndTime = 30;
                        UnLoadTimeLength = 30;
                        LoadTimeLength = 40;
                    }
                    else if (standardName.Contains("DB 32/T 3916-2020"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(10);
                        UnLoadEndInterval = 10;
                        UnLoadEndTime = 30;
                        UnLoadTimeLength = 30;
                        LoadTimeLength = 40;
                    }
                    break;
                // Test type 8 handles JGJ106-2014 with a speedType split and JGJ/T3512-2020 with
                // one table. Both slow tables repeat test type 0's 120/60 table.
                case 8:
                    if (standardName.Contains("JGJ106-2014"))
                    {
                        if (speedType == 0)//测试速度按照慢速维持荷载法
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    else //测试速度按照快速维持荷载法
                    {
                        // The fast table here keeps test type 0's load list 5,10,15,15,15 (sum 60)
                        // but pairs it with LoadTimeLength 120. It unloads 15+15+30 = 60 with end
                        // interval 30 and end time 180, instead of test type 0's 5,10,15 table.
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);


                        UnLoadIntervals.Add(15);

                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    }
                    else if (standardName.Contains("JGJ/T3512-2020"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(15);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 120;
                    }
                    break;
                // In test type 9, JGJ79-2012 loads 10,10,10,15,15,30,30 (sum 120) and defines no
                // unload schedule. JGJ340-2015 uses the same loads and adds unload 10+20+30 = 60,
                // with end interval 60 and end time 180.
                case 9:
                    if (standardName.Contains("JGJ79-2012"))
                    {
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadEndInterval = 0;
                        UnLoadEndTime = 0;
                        LoadTimeLength = 120;
                        UnLoadTimeLength = 0;
                    }
                    else if (standardName.Contains("JGJ340-2015"))
                    {
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(20);
                        UnLoadIntervals.Add(30);
                        UnLoadEndInterval = 60;
                        UnLoadEndTime = 180;
                        LoadTimeLength = 120;
                        UnLoadTimeLength = 60;
                    }
                    break;

                // Test type 11 appears before 10 in the switch, but case order has no effect on
                // which branch runs. This is the only case that fills LastUnLoadIntervals.
                case 11:
                    if (standardName.Contains("JTG3223-2021"))
                    {
                        // Both JTG3223-2021 tables share the unload list of 0 followed by six 10s
                        // (sum 60) and LastUnLoadIntervals 0,10,20,30,60,60 (sum 180). Both set
                        // every unload integer to 0 and LoadTimeLength to 120, so the unload
                        // timing exists only in the two lists.
                        if (speedType == 0)
                        {
                            // The slow table steps up gradually across thirteen entries: 0, 1, 2,
                            // 2, 5, 5, 10, 10, 15, 15, 15, 30, 30.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(1);
                            LoadIntervals.Add(2);
                            LoadIntervals.Add(2);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                             LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);

                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);

                            // This list rises 0,10,20,30 and then holds at 60 for its last two
                            // entries.
                            LastUnLoadIntervals.Add(0);
                            LastUnLoadIntervals.Add(10);
                            LastUnLoadIntervals.Add(20);
                            LastUnLoadIntervals.Add(30);
                            LastUnLoadIntervals.Add(60);
                            LastUnLoadIntervals.Add(60);


                            UnLoadEndInterval = 0;
                            UnLoadEndTime = 0;
                            UnLoadTimeLength = 0;
                            LoadTimeLength = 120;
                        }
                        else
                        {
                            // Any nonzero speedType uses eight even steps of 15 after the leading
                            // 0: 8 × 15 = 120, matching LoadTimeLength.
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(10);

                            LastUnLoadIntervals.Add(0);
                            LastUnLoadIntervals.Add(10);
                            LastUnLoadIntervals.Add(20);
                            LastUnLoadIntervals.Add(30);
                            LastUnLoadIntervals.Add(60);
                            LastUnLoadIntervals.Add(60);
                            UnLoadEndInterval = 0;
                            UnLoadEndTime = 0;
                            UnLoadTimeLength = 0;
                            LoadTimeLength = 120;
                        }

                    }
                    else if (standardName.Contains("DBJT15-60-2019"))
                    {
                        // DBJT15-60-2019 has one table here for all speedType values. Unload
                        // 0+5+10+15 = 30 matches UnLoadTimeLength 30, with end interval 30 and end
                        // time 120.
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(5);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(5);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(15);


                        UnLoadEndInterval = 30;
                        UnLoadEndTime = 120;
                        UnLoadTimeLength = 30;
                        LoadTimeLength = 40;
                    }
                    break;

                // Test type 10 handles only JGJ340-2015. Its two tables repeat test type 0's
                // JGJ106-2014 slow and fast tables entry for entry, including the fast table
                // without a leading 0.
                case 10:
                    if (standardName.Contains("JGJ340-2015"))
                    {
                        if (speedType == 0)//测试速度按照慢速维持荷载法
                        {
                            LoadIntervals.Add(0);
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(30);
                            LoadIntervals.Add(30);

                            UnLoadIntervals.Add(0);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(15);
                            UnLoadIntervals.Add(30);
                            UnLoadEndInterval = 30;
                            UnLoadEndTime = 180;
                            UnLoadTimeLength = 60;
                            LoadTimeLength = 120;
                        }
                        else //测试速度按照快速维持荷载法
                        {
                            LoadIntervals.Add(5);
                            LoadIntervals.Add(10);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);
                            LoadIntervals.Add(15);


                            UnLoadIntervals.Add(5);
                            UnLoadIntervals.Add(10);
                            UnLoadIntervals.Add(15);
                            UnLoadEndInterval = 15;
                            UnLoadEndTime = 60;
                            UnLoadTimeLength = 30;
                            LoadTimeLength = 60;
                        }
                    }
                    break;
                // Test type 12 handles only JGJ79-2012 and repeats test type 5's GB50007-2011
                // table: load sum 90, and unload 0+10+20+30 = 60 with end interval 60 and end time
                // 180.
                case 12:
                    if (standardName.Contains("JGJ79-2012"))
                    {
                        LoadIntervals.Add(0);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);
                        LoadIntervals.Add(10);

                        LoadIntervals.Add(15);
                        LoadIntervals.Add(15);
                        LoadIntervals.Add(30);

                        UnLoadIntervals.Add(0);
                        UnLoadIntervals.Add(10);
                        UnLoadIntervals.Add(20);
                        UnLoadIntervals.Add(30);

                        UnLoadEndInterval = 60;
                        UnLoadEndTime = 180;
                        UnLoadTimeLength = 60;
                        LoadTimeLength = 90;
                    }
                    // The switch has no default. A testType not listed, such as 13 or -1, skips
                    // every case and leaves the object with empty lists and zero integers.
                    break;
            }




        }
    }
}
