using BriraLin.RAC.Core.Core.RuleManager.RuleEventArgs;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>
    /// 工程参数规则管理
    /// </summary>
    public interface IProjParameterRuleManager
    {
        /// <summary>
        /// 工程图形参数规则字典
        /// </summary>
        IList<ProjectParameterRuleItem> DeParameterRules { get; }

        /// <summary>
        /// 工程表格参数规则字典
        /// </summary>
        IList<ProjectParameterRuleItem> QdParameterRules { get; }

        /// <summary>
        /// 工程参数规则列表项改变事件
        /// </summary>
        event EventHandler<RuleItemModifyEventArgs> ProjectParameterRuleModified;

        /// <summary>
        /// 获取工程参数规则列表
        /// </summary>
        /// <param name="isQd">true:清单；false:补充子目</param>
        /// <returns></returns>
        IList<ProjectParameterRuleItem> GetParameterRule( bool isQd );

        /// <summary>
        /// 通过工程参数规则的Number返回参数规则
        /// </summary>
        /// <param name="num"></param>
        /// <param name="isQd"></param>
        /// <returns></returns>
        ProjectParameterRuleItem GetParameterRuleItem( int num, bool isQd );

        /// <summary>
        /// Finds the rule for one attribute of an instance; isQd selects the list.
        /// </summary>
        ProjectParameterRuleItem GetParameterRuleItem( ModelInstance instance, string attribute, bool isQd );

        /// <summary>
        /// Same lookup by component type instead of an instance.
        /// </summary>
        ProjectParameterRuleItem GetParameterRuleItem( ComponentType type, string attribute, bool isQd );

        /// <summary>
        /// 修改工程参数列表项
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isQd"></param>
        void ModifyParameterRuleItem( ProjectParameterRuleItem item, bool isQd );

        /// <summary>
        /// Clears only the list chosen by isQd.
        /// </summary>
        void Clear( bool isQd );

        /// <summary>
        /// Clears both lists.
        /// </summary>
        void Clear();
    }
}
