/*
 * Exposes a list of local rules through MEF as ILocalRuleManager. The Shared policy hands one
 * instance to every importer in a container, so the list acts as state shared by all of them.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RuleManager;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    [Export(typeof(ILocalRuleManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LocalRuleManage : ILocalRuleManager
    {
        internal LocalRuleManage()
        {
        }

        #region ILocalRuleManager

        /// <summary>
        /// Only this class can replace the list, and it stays null until that happens. Callers get
        /// the list itself, so once it is set they can change its items.
        /// </summary>
        public IList<LocalRule> LocalRules { get; private set; }

        #endregion

        #region 查询区域

        public double GetLocalRuleValue(int index)
        {
            
            return 0;
        }


        #endregion

        #region 新增区域

        public bool AddLocalRule(LocalRule rule)
        {
            

            return true;
        }

        #endregion

        #region 删除区域


        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
           
        }
       #endregion
    }
 
}
