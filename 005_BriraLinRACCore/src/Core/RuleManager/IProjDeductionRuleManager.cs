using BriraLin.RAC.Core.Core.RuleManager.RuleEventArgs;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// 工程扣减设置管理
    /// </summary>
    public interface IProjDeductionRuleManager
    {
        /// <summary>
        /// 工程扣减设置字典
        /// </summary>
        IList<ProjectDeductionRule> DeDeductionRules { get; }

        /// <summary>
        /// Deduction rules kept for the Kc mode; GetRule selects one list by mode.
        /// </summary>
        IList<ProjectDeductionRule> KcDeductionRules { get; }

        /// <summary>
        /// Deduction rules kept for the Qd mode.
        /// </summary>
        IList<ProjectDeductionRule> QdDeductionRules { get; }

        /// <summary>
        /// 工程扣减设置修改事件
        /// </summary>
        event EventHandler<RuleItemModifyEventArgs> ProjectDeductionRuleModified;

        /// <summary>
        /// 获取工程模式下所有的扣减设置
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        IList<ProjectDeductionRule> GetRule(Mode mode);

        /// <summary>
        /// 获取选中的工作集Id列表
        /// </summary>
        /// <param name="ruleItemId">工程扣减ItemId</param>
        /// <param name="mode">模式</param>
        /// <returns></returns>
        IList<int> GetSelectedItems( int ruleItemId, Mode mode );

        /// <summary>
        /// 修改选中的工作集Id列表
        /// </summary>
        /// <param name="ruleItemId">工程规则ItemId</param>
        /// <param name="mode">模式</param>
        /// <param name="list">编辑的工作集Id列表</param>
        void ModifySelectedItems( int ruleItemId, Mode mode, IList<int> list );

        /// <summary>
        /// Clears only the rules for the given mode.
        /// </summary>
        void Clear( Mode mode );
        /// <summary>
        /// Clears the rules for every mode.
        /// </summary>
        void Clear();
    }
}
