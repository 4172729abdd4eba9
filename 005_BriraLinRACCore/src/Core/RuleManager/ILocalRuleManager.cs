using BriraLin.RAC.Core.DB.Rules;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// Local parameter rules.
    /// </summary>
    public interface ILocalRuleManager
    {
        IList<LocalRule> LocalRules { get; }

        /// <summary>
        /// 获取参数规则值
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        double GetLocalRuleValue( int num );

        /// <summary>
        /// 添加参数规则
        /// </summary>
        /// <param name="localRule"></param>
        /// <returns></returns>
        bool AddLocalRule( LocalRule localRule );

        /// <summary>
        /// Drops every local rule.
        /// </summary>
        void Clear();
    }
}
