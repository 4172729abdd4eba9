namespace BriraLin.RAC.Core.DB.Measure
{
    using System.Collections.Generic;

    /// <summary>
    /// 工程量规则
    /// </summary>
    public class ProjectMeasure
    {
        /// <summary>
        /// 工程量规则条目ID集合
        /// </summary>
        public IList<int> Indexes { get; private set; }

        /// <summary>
        /// 默认构造器
        /// </summary>
        public ProjectMeasure()
        {
            // Starts empty rather than null, so callers can add ids at once; the list itself is
            // never replaced from outside.
            this.Indexes = new List<int>();
        }
    }
}
