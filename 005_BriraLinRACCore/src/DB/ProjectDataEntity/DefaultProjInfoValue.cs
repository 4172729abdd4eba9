/*
 * Wraps a string-keyed map of ProjectInfoValue entries that starts empty and can be emptied again
 * by Clear.
 */
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// 单位工程信息
    /// </summary>
    public class DefaultProjInfoValue
    {
        #region 属性
    	/// <summary>
    	/// The private setter means outside code can change entries but never swap in another map.
    	/// </summary>
    	public IDictionary<string, ProjectInfoValue> ProjectInfoValues{ get; private set;}
        #endregion

        #region 构造函数
        public DefaultProjInfoValue()
        {
            this.ProjectInfoValues = new Dictionary<string, ProjectInfoValue>();
        }
        #endregion

        #region 行为
        public void Clear()
        {
            // Empties the existing instance in place, so callers holding a reference to
            // ProjectInfoValues see it cleared.
            this.ProjectInfoValues.Clear();
        }
        #endregion
    }
}
