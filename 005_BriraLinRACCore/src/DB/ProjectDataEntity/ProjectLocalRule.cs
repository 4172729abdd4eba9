using System;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 项目内置规则
    /// </summary>
    public class ProjectLocalRule
    {
        #region 属性
        /// <summary>
        /// 类型
        /// </summary>
        public int Index{ get; set;}
        /// <summary>
        /// A plain double with no range check; zero is a valid stored value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Whether the project uses the rule; Clear of the project's local rules resets it.
        /// </summary>
        public bool IsInUse { get; set; }
        #endregion
    }
}
