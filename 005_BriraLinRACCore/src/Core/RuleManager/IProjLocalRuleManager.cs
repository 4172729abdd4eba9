using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// 工程参数规则管理
    /// </summary>
    public interface IProjLocalRuleManager
    {
        /// <summary>
        /// 工程参数规则字典
        /// </summary>
        IList<ProjectLocalRule> ProjectLocalRules { get; }

        /// <summary>
        /// 获取工程参数规则值
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        double GetLocalRuleValue( int num );

        /// <summary>
        /// 修改工程参数规则值
        /// </summary>
        /// <param name="num"></param>
        /// <param name="value"></param>
        void ModifyLocalRuleValue( int num, double value );

        /// <summary>
        /// Returns whether the rule with this number was deleted.
        /// </summary>
        bool Delete( int localRuleNum );

        /// <summary>
        /// Drops every project local rule.
        /// </summary>
        void Clear();
    }
}
