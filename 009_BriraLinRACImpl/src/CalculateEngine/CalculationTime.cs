/*
 * Accumulates elapsed time for each property item of one component type's calculation and formats
 * the totals as a log table. The constructor seeds every supplied item at zero, and IncreasedTime
 * adds to those entries. ConvertToString writes one aligned column per succeeded item plus a total
 * column, and it reports the error message of a failed item.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Impl.CalculateEngine
{
    public class CalculationTime
    {
        #region 字段
        /// <summary>
        /// 构件类型
        /// </summary>
        private readonly ComponentType ComponentType;

        /// <summary>
        /// 表达式总数
        /// </summary>
        private readonly int TotalCalculateIndex;

        /// <summary>
        /// 为计算时间的具体项的字段
        /// </summary>
        private readonly IDictionary<PropertyItem, TimeSpan> DataSource;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="componentType"></param>
        /// <param name="totalIndex"></param>
        /// <param name="items"></param>
        public CalculationTime(ComponentType componentType, int totalIndex, IList<PropertyItem> items)
        {
            this.ComponentType = componentType;
            this.TotalCalculateIndex = totalIndex;
            this.DataSource = new Dictionary<PropertyItem, TimeSpan>();
            foreach (var item in items)
            {
                // Dictionary.Add throws if two items in the list compare equal, so the list must
                // hold distinct items.
                this.DataSource.Add(item, TimeSpan.Zero);
            }
        }

        /// <summary>
        /// 为计算时间对象的具体项添加时间
        /// </summary>
        /// <param name="key"></param>
        /// <param name="time"></param>
        public void IncreasedTime(PropertyItem key, TimeSpan time)
        {
           // Reading through the indexer throws KeyNotFoundException for an item not passed to the
           // constructor, so only the constructor's items can receive time.
           this.DataSource[key] = this.DataSource[key] + time;
        }

        /// <summary>
        /// 转换为string，用来打印到日志中
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public string ConvertToString(string title)
        {
            // Results begin with one space so that, after the four-space prefix added below,
            // values sit under the header names, which follow four spaces.
            string results = " ";
            string heads = "    ";
            TimeSpan totalTimeSpan = TimeSpan.Zero;
            string failedReason = String.Empty;
            foreach (var kv in DataSource)
            {
                if (kv.Key.IsSucessed)
                {
                    // Header and value share the {0,14} right-aligned width, so a name and its
                    // milliseconds line up; for example, 12.5 ms is padded to 14 characters.
                    heads += string.Format("{0,14}", kv.Key.Name);
                    results += string.Format("{0,14}", kv.Value.TotalMilliseconds);
                    // Failed items get no column and add nothing to the total.
                    totalTimeSpan += kv.Value;
                }
                else
                {
                    // When several items failed, each overwrites the previous message, so only the
                    // last one enumerated is reported.
                    failedReason = kv.Key.LastErrorMessage;
                }
            }

            results = "    " + results + string.Format("{0,14}", totalTimeSpan.TotalMilliseconds);
            // With no failed item the fourth line stays empty, but the trailing line break is
            // still written.
            if (failedReason != String.Empty)
            {
                failedReason = "failedReason:" + failedReason;
            }
            heads = heads + "             Total  TableCount:" + TotalCalculateIndex.ToString();
            return title + "\r\n" + heads + "\r\n" + results + "\r\n" + failedReason + "\r\n";
        }

        #endregion
    }

}
