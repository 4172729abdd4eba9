/*
 * ProjectQuantities owns one ProjectDeductionQuantities made in its constructor, which holds a
 * string-keyed map of double deduction values that starts empty.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 工程量
    /// </summary>
    public class ProjectQuantities
    {
        #region 属性
        /// <summary>
        /// Only the constructor assigns this, so it is never null.
        /// </summary>
        public ProjectDeductionQuantities DeductionQuantities { get; private set; }

        #endregion

        #region 构造函数
        public ProjectQuantities()
        {
            this.DeductionQuantities = new ProjectDeductionQuantities();
        }
        #endregion
    }
    /// <summary>
    /// 扣减工程量
    /// </summary>
    public class ProjectDeductionQuantities
    {
        #region 属性
        /// <summary>
        /// Reading a key that was never added throws KeyNotFoundException rather than returning 0.
        /// </summary>
        public IDictionary<string, double> DeductionValue { get;private set; }
        #endregion

        #region 构造函数
        public ProjectDeductionQuantities()
        {
            this.DeductionValue = new Dictionary<string, double>();
        }

        #endregion
    }
}
