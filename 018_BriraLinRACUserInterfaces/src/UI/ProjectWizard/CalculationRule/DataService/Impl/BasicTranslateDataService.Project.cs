using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// The basic conversion window's side of the service: the active project's basic conversions (its
    /// output rules' BasicConversion), their formulas saved back, removed and copied from one to another.
    /// This product keeps no attribute combinations of basic conversions: there are none to list.
    /// </summary>
    public partial class BasicTranslateDataService
    {
        private IProjOutputRuleManager OutputRules
        {
            get { return RMDataManage == null || RMDataManage.ActiveRevitModel == null ? null : RMDataManage.ActiveRevitModel.ProjOutputRuleMgr; }
        }

        private IEnumerable<IList<BasicConversionItem>> ConversionLists
        {
            get
            {
                var rules = OutputRules;
                return rules == null || rules.BasicConversion == null ? Enumerable.Empty<IList<BasicConversionItem>>() : rules.BasicConversion.Items.Values;
            }
        }

        public IList<BasicConversionData> GetBasicConversionData(int ifBIMOrEveryOperation)
        {
            return ConversionLists.SelectMany(list => list).Select(item => new BasicConversionData(item)
            {
                IfBIMOrEveryOperation = ifBIMOrEveryOperation,
                BasicFormula = item.Expression,
                Text = item.Expression
            }).ToList();
        }

        public IList<ProjOutputFlexData> GetAttrCombinFlexdatas(int ifBIMOrEveryOperation)
        {
            return new List<ProjOutputFlexData>();
        }

        public void Delete(BasicConversionData data)
        {
            foreach (var list in ConversionLists)
                list.Remove(data.BasicConversionItem);
        }

        public void Delete(ProjOutputFlexData data)
        {
        }

        public int AllCombinationCount()
        {
            return 0;
        }

        public void AddProjOutputFlex(ProjOutputFlexData data)
        {
        }

        /// <summary>Each conversion's formula becomes its item's expression.</summary>
        public void Save(IList<BasicConversionData> datas)
        {
            foreach (var data in datas.Where(d => d.BasicConversionItem != null))
                data.BasicConversionItem.Expression = data.BasicFormula;
        }

        /// <summary>The target takes the source's formula.</summary>
        public bool Update(BasicConversionData source, BasicConversionData target, IList<ProjOutputFlexData> combinations, ProjOutputFlexData combination)
        {
            return Update(source, target, combinations, Mode.Instance);
        }

        public bool Update(BasicConversionData source, BasicConversionData target, IList<ProjOutputFlexData> combinations, Mode mode)
        {
            if (source == null || target == null)
                return false;
            target.BasicFormula = source.BasicFormula;
            target.Text = source.Text;
            return true;
        }

        /// <summary>No attribute combinations, so no outputs they blank.</summary>
        public IList<string> GetMinMaxOutPut(int combinationIndex, IList<ProjOutputFlexData> combinations)
        {
            return new List<string>();
        }

        public void SuffixBasicTranslate()
        {
        }
    }
}
