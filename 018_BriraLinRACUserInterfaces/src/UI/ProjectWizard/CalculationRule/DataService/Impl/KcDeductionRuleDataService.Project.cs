/*
 * Lists the rule manager's deduction items flagged MultiFloor as rows for the cross-storey tab,
 * and writes edited explanations back onto those same items. Reading and saving both go through
 * CrossStoreyItems, which is filtered afresh from CalRuleManage.DedRule on each access, so saved
 * rows are matched by Id only within that filtered set. Init restores the Kc-mode deduction rules.
 * The tree, update and import calls answer empty or do nothing, and export always reports failure
 * with a message.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// The cross-storey deduction tab's side of the service: the rule manager's deduction items that deduct
    /// across storeys (MultiFloor), listed by the component type they deduct.
    /// </summary>
    public partial class KcDeductionRuleDataService
    {
        public bool IsQingDanMode { get; set; }

        private IEnumerable<DeductionRuleItem> CrossStoreyItems
        {
            get
            {
                // A null manager or a null DedRule gives an empty sequence instead of throwing, so
                // reading and saving then see no rows.
                return CalRuleManage == null || CalRuleManage.DedRule == null
                    ? Enumerable.Empty<DeductionRuleItem>()
                    : CalRuleManage.DedRule.Items.Values.Where(i => i.MultiFloor);
            }
        }

        public IList<DeductionRuleData> GetValueByEntityType(string entityType)
        {
            // Rows are sorted by the deducted type's numeric value, then by item Order. For
            // example, two type-3 items with Order 2 and 1 come out as Order 1, then Order 2.
            // Cycle carries the type as an int, and the component name is the type's description.
            return CrossStoreyItems.OrderBy(i => (int)i.DeductTypeId).ThenBy(i => i.Order)
                .Select(i => new DeductionRuleData(new QuantityRuleItem { Id = i.ItemId, Name = i.RuleExplain, ComponentName = i.DeductTypeId.GetDescription() })
                {
                    Id = i.Id,
                    Cycle = (int)i.DeductTypeId,
                    RuleExplain = i.RuleExplain
                }).ToList();
        }

        /// <summary>
        /// Writes the edited explanations back to their items; null when saved.
        /// </summary>
        public string SaveKcDeductionData(IList<DeductionRuleData> datas)
        {
            // Ids must be unique among the cross-storey items, because ToDictionary throws on a
            // duplicate key.
            var items = CrossStoreyItems.ToDictionary(i => i.Id);
            foreach (var data in datas ?? new List<DeductionRuleData>())
            {
                DeductionRuleItem item;
                // A row whose Id matches no cross-storey item is skipped. Only RuleExplain is
                // copied back, so other edited fields are not saved.
                if (items.TryGetValue(data.Id, out item))
                    item.RuleExplain = data.RuleExplain;
            }
            return null;
        }

        /// <summary>The cross-storey rules have no bill/quota trees.</summary>
        public IList<DedTreeNode> GetCollectionByComponentType(int type)
        {
            return new List<DedTreeNode>();
        }

        public bool Init(bool isQdMode)
        {
            // Kc mode is restored whatever isQdMode is.
            CalcRule.RecoverQdDeduction(Mode.Kc, true);
            return true;
        }

        public void UpdateRule(ComponentType type, string id, string attribute, string operation, string value, string deductionValue)
        {
        }

        public void ImportExcel(string fileName)
        {
        }

        public bool ExportExcel(string fileName, out string message)
        {
            message = "扣减规则不能导出到Excel";
            return false;
        }
    }
}
