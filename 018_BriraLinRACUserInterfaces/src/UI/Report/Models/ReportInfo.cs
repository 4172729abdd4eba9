/*
 * Holds the layout settings of a report: whether rows carry a line number, which run of columns is
 * merged, the header and column field names, and the column rows are grouped by.
 */
#region

using System.Collections.Generic;

#endregion

namespace BriraLin.RAC.UserInterfaces.UI.Report.Models {
    public class ReportInfo {
        /// <summary>
        ///     有无序号
        /// </summary>
        public bool HasLineNumber { get; private set; }

        /// <summary>
        ///     合并列开始索引
        /// </summary>
        public int StartColumnIndex { get; set; }

        /// <summary>
        ///     合并列数
        /// </summary>
        public int VariableColumnCount { get; set; }

        /// <summary>
        ///     标题字段名
        /// </summary>
        public IList<string> HeaderNames { get; private set; }

        /// <summary>
        ///     列字段名
        /// </summary>
        public IList<string> ColumnNames { get; private set; }

        /// <summary>
        ///     分组列字段名
        /// </summary>
        public string GroupColumnName { get; set; }

        /// <summary>
        /// HasLineNumber can only be set here, so it stays fixed for the object's lifetime; it
        /// defaults to false.
        /// </summary>
        public ReportInfo(bool hasLineNumber = false)
        {
            // Both name lists start empty rather than null, so callers can add names straight
            // away.
            HeaderNames = new List<string>();
            ColumnNames = new List<string>();
            HasLineNumber = hasLineNumber;
        }
    }
}
