/*
 * Holds the default quantities combination used for output and exports it through MEF as
 * IOutputRuleManager; the NonShared policy gives each importer a separate instance.
 */
using BriraLin.RAC.Core.Core.RuleManager;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Common;

namespace BriraLin.RAC.Impl.DataManager.RuleManager
{
    [Export(typeof(IOutputRuleManager))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OutputRuleManager : IOutputRuleManager
    {
        internal OutputRuleManager()
        {
        }

        #region IOutputRuleManager

        /// <summary>
        /// Only this class can set it, so callers can read it but never assign it.
        /// </summary>
        public QuantitiesCombination DefaultQuantitiesCombination { get;private set; }

        #endregion

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            
        }

        public bool IsEmpty()
        {
            
            return true;
        }
    }
}
