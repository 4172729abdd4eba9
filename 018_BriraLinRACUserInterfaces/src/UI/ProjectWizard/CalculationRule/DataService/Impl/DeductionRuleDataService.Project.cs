using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// The deduction tab's and the check window's side of the service: the active project's deduction
    /// rules of the bill (清单) or quota (定额) mode.
    /// </summary>
    public partial class DeductionRuleDataService
    {
        public bool IsQingDanMode { get; set; }

        private IProjDeductionRuleManager ProjectRules
        {
            get { return RMDataManage == null || RMDataManage.ActiveRevitModel == null ? null : RMDataManage.ActiveRevitModel.ProjDeductionRuleMgr; }
        }

        private static Mode ModeOf(int type)
        {
            return type == (int)ComponentType.QD ? Mode.Qd : Mode.De;
        }

        /// <summary>
        /// The screen's title row (ID "2", as the deduction tab selects it, typed by the mode) over a node
        /// per quantity item of the mode's project deduction rules, with the deduction rules it takes.
        /// </summary>
        public IList<DedTreeNode> GetCollectionByComponentType(int type)
        {
            var isQd = type == (int)ComponentType.QD;
            var title = new DedTreeNode { TypeID = (ComponentType)type, ID = TitleId, NodeName = isQd ? "列项名称" : "属性名称" };
            var rules = ProjectRules == null ? null : ProjectRules.GetRule(ModeOf(type));
            foreach (var r in rules ?? new List<ProjectDeductionRule>())
            {
                title.Children.Add(new DedTreeNode
                {
                    TypeID = (ComponentType)type,
                    ID = r.QuantityItemId.ToString(),
                    NodeName = r.QuantityItemId.ToString(),
                    DeductionValue = string.Join(",", r.DeductionRuleIds ?? new List<int>()),
                    NodeToItems = (r.DeductionRuleIds ?? new List<int>()).Select(id => new DeductionRuleData { Id = id, IsQd = isQd }).ToList()
                });
            }
            return new List<DedTreeNode> { title };
        }

        private const string TitleId = "2";

        public bool Init(bool isQdMode)
        {
            if (isQdMode)
                CalcRule.RecoverQdDeduction(Mode.Qd, true);
            else
                CalcRule.RecoverDeDeduction(Mode.De, true);
            return true;
        }

        /// <summary>
        /// The node's deduction value is the list of deduction rule ids its quantity item takes.
        /// </summary>
        public void UpdateRule(ComponentType type, string id, string attribute, string operation, string value, string deductionValue)
        {
            int itemId;
            var rules = ProjectRules == null ? null : ProjectRules.GetRule(ModeOf((int)type));
            // The title row carries no rule of its own.
            if (rules == null || id == TitleId || !int.TryParse(id, out itemId))
                return;
            var rule = rules.FirstOrDefault(r => r.QuantityItemId == itemId);
            if (rule == null)
                rules.Add(rule = new ProjectDeductionRule { QuantityItemId = itemId });
            int ruleId;
            rule.DeductionRuleIds = (deductionValue ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => int.TryParse(s, out ruleId)).Select(int.Parse).ToList();
        }

        /// <summary>
        /// This product keeps its deduction rules in the rule database, not in Excel: nothing to import.
        /// </summary>
        public void ImportExcel(string fileName)
        {
        }

        public bool ExportExcel(string fileName, out string message)
        {
            message = "扣减规则不能导出到Excel";
            return false;
        }

        public IList<DeductionRuleData> GetValueByEntityType(string entityType)
        {
            return new List<DeductionRuleData>();
        }

        public string SaveKcDeductionData(IList<DeductionRuleData> datas)
        {
            return null;
        }
    }
}
