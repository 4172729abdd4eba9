/*
 * Gives the Revit model manager the parameter rule store calls as extension methods, with nothing
 * behind them. GetProjectCalculateParameterRules answers an empty list for any type, and each
 * delete and save overload returns without touching the manager or the project. These calls can be
 * made in any order and repeated.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService
{
    /// <summary>
    /// Another product's project tables of parameter rules, not kept in this product's project file:
    /// none to read, delete or save.
    /// </summary>
    public static class ParamRuleStoreExtensions
    {
        public static IList<ParamRuleData> GetProjectCalculateParameterRules(this IRevitModelManager manager, ComponentType type)
        {
            // A new list is made on each call, so adding to it stores nothing.
            return new List<ParamRuleData>();
        }

        public static void DelCalculateParameterRules(this IRevitModelManager manager, ComponentType type)
        {
        }

        public static void DelCalculateParameterRules(this IRevitModelManager manager)
        {
        }

        public static void DelAllProjectParameterRuleComponents(this IRevitModelManager manager, ComponentType type)
        {
        }

        public static void DelAllProjectParameterRuleComponents(this IRevitModelManager manager)
        {
        }

        public static void SaveCalculateParameterRules(this IRevitModelManager manager)
        {
        }
    }
}
