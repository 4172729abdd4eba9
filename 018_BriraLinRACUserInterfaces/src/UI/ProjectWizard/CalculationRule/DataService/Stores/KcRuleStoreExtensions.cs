/*
 * Gives the Revit model manager the cross-storey rule store calls as extension methods, with
 * nothing behind them. GetDeductionRules answers an empty list for any type, and each delete and
 * save overload returns without touching the manager or the project. Callers may therefore call
 * them in any order and as often as they like.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// Another product's project tables of cross-storey rules, not kept in this product's project file:
    /// none to read, delete or save.
    /// </summary>
    public static class KcRuleStoreExtensions
    {
        public static IList<DeductionRuleData> GetDeductionRules(this IRevitModelManager manager, ComponentType type)
        {
            // A new list is made on each call, so adding to it changes no stored rules.
            return new List<DeductionRuleData>();
        }

        public static void DeleteDeductionRule(this IRevitModelManager manager, ComponentType type)
        {
        }

        public static void DeleteDeductionRule(this IRevitModelManager manager)
        {
        }

        public static void DeleteDeductionRuleRef(this IRevitModelManager manager, ComponentType type)
        {
        }

        public static void DeleteDeductionRuleRef(this IRevitModelManager manager)
        {
        }

        public static void SaveDeductionRules(this IRevitModelManager manager)
        {
        }

        public static void SaveDeductionRuleRelationships(this IRevitModelManager manager)
        {
        }
    }
}
