/*
 * Reads the active project's bill (QD) and quota (DE) quantity combinations to build the output
 * screen's trees and rows, and writes edited rows back. Every method goes through
 * ActiveOutputRules, which resolves the active Revit model from the MEF container on each call,
 * and through Items, which flattens the chosen combination's grouped lists. SaveData matches rows
 * to items by code and parsed component type in both modes, then hands each updated item to
 * ModifyQuantitiesCombinationItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// The output screen's trees and saved outputs: the active project's quantity combinations
    /// (bill and quota) of its output rules.
    /// </summary>
    public partial class ProjOutputDataService
    {
        static IProjOutputRuleManager ActiveOutputRules()
        {
            var model = MefContainer.Container.GetExportedValue<IRevitModelManager>().ActiveRevitModel;
            // With no active model this is null, and Items then yields nothing.
            return model == null ? null : model.ProjOutputRuleMgr;
        }

        static IEnumerable<QuantitiesCombinationItem> Items(bool isQd)
        {
            var rules = ActiveOutputRules();
            var combination = rules == null ? null : (isQd ? rules.QdQuantitiesCombination : rules.DeQuantitiesCombination);
            // Items.Values holds lists of items. SelectMany flattens them, so lists of 3 and 2
            // items give 5 items.
            return combination == null ? Enumerable.Empty<QuantitiesCombinationItem>() : combination.Items.Values.SelectMany(list => list);
        }

        static ComponentType TypeOf(QuantitiesCombinationItem item)
        {
            ComponentType type;
            // A component name that does not parse as a ComponentType maps to the default value,
            // so all such items share that type when rows are matched.
            return Enum.TryParse(item.ComponentName, out type) ? type : default(ComponentType);
        }

        static IList<ProjectOutputTreeNode> CreateTree(string name, bool isQd)
        {
            var root = new ProjectOutputTreeNode { NodeName = name };
            foreach (var item in Items(isQd))
            {
                // A null Code or Name becomes an empty string, but NodeName keeps the raw name,
                // which may be null.
                root.Children.Add(new DispatchTreeNode { Code = item.Code ?? string.Empty, Name = item.Name ?? string.Empty, NodeName = item.Name, ComponentType = TypeOf(item), IsSubNode = true, SubList = new List<string>() });
            }
            return new List<ProjectOutputTreeNode> { root };
        }

        public IList<ProjectOutputTreeNode> GetOutputTreeData()
        {
            return CreateTree("清单输出", true);
        }

        public IList<ProjectOutputTreeNode> GetDeduTreeData()
        {
            return CreateTree("定额输出", false);
        }

        public IList<DispatchData> GetDisPatchDatas()
        {
            // Bill rows come first, then quota rows. The item's expression fills both the current
            // rule and the default rule.
            return Items(true).Concat(Items(false)).Select(item => new DispatchData
            {
                ComponentType = TypeOf(item),
                Code = item.Code,
                Used = item.IsOutput,
                MeasureUnit = new MeasureUnit { Name = item.Name, SubList = new List<string>() },
                ProjOutputCalcRule = item.Expression,
                DefaultRule = item.Expression,
                ConvertedProjOutputCode = item.Code
            }).ToList();
        }

        /// <summary>
        /// Each output's combination (by code and component) takes its tick, name and calculation
        /// rule and is handed back to the project's output rules.
        /// </summary>
        public IList<DispatchData> SaveData(IList<DispatchData> datas)
        {
            var rules = ActiveOutputRules();
            // Without active output rules nothing is saved, and an empty list is returned instead
            // of the input.
            if (rules == null) return new List<DispatchData>();
            foreach (var data in datas)
            {
                // Each row is checked against both modes, so an item with the same code and type
                // in bill and in quota gets updated in both.
                foreach (var isQd in new[] { true, false })
                {
                    // Items is enumerated again for each row and mode. Only the first match is
                    // updated.
                    var item = Items(isQd).FirstOrDefault(i => i.Code == data.Code && TypeOf(i) == data.ComponentType);
                    if (item == null) continue;
                    item.IsOutput = data.Used;
                    item.Name = data.MeasureUnit.Name;
                    item.Expression = data.ProjOutputCalcRule;
                    rules.ModifyQuantitiesCombinationItem(data.ComponentType, item, false);
                }
            }
            // The same list instance is returned, unchanged.
            return datas;
        }
    }
}
