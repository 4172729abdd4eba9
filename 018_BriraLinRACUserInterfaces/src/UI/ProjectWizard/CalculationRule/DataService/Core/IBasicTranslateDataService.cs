/*
 * Data service for basic conversions and attribute combinations, reached through RMDataManage.
 * Per-type calls fetch combination and conversion rows for a tree node and write back one
 * conversion or one row's combination. Scope-based calls take an integer that selects the scope.
 * They list conversions and combinations, and the service can also delete, add, count and save
 * them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    public interface IBasicTranslateDataService
    {
        IRevitModelManager RMDataManage { get; }
        ObservableCollection<ProjOutputFlexData> GetAttibuteCombinationData(ComponentType type, ProjOutputFlexData node, bool isFilter);

        ObservableCollection<BasicConversionData> GetBaseTranslateData(ComponentType type, ProjOutputFlexData node, string nodeType);

        void UpdateBasicTranslate(ComponentType type, BasicConversionData data);
        
        void UpDatePropertyCombination(ComponentType type, ProjOutputFlexData rowData, bool isFilter);

        /// <summary>
        /// The basic conversion window's side: its conversions and attribute combinations of a scope,
        /// their removal and saving, applying a conversion to another (per combination or all) and the
        /// outputs a combination's place blanks.
        /// </summary>
        IList<BasicConversionData> GetBasicConversionData(int ifBIMOrEveryOperation);

        IList<ProjOutputFlexData> GetAttrCombinFlexdatas(int ifBIMOrEveryOperation);

        void Delete(BasicConversionData data);

        void Delete(ProjOutputFlexData data);

        /// <summary>
        /// Counts every combination and takes no scope argument, unlike the two scope-based list
        /// getters.
        /// </summary>
        int AllCombinationCount();

        void AddProjOutputFlex(ProjOutputFlexData data);

        void Save(IList<BasicConversionData> datas);

        /// <summary>
        /// Both Update overloads take source, target and the combination list and return a bool;
        /// this one narrows to one combination, the next to a Mode.
        /// </summary>
        bool Update(BasicConversionData source, BasicConversionData target, IList<ProjOutputFlexData> combinations, ProjOutputFlexData combination);

        bool Update(BasicConversionData source, BasicConversionData target, IList<ProjOutputFlexData> combinations, Mode mode);

        /// <summary>
        /// Takes a combination's index into the given list rather than the combination itself.
        /// </summary>
        IList<string> GetMinMaxOutPut(int combinationIndex, IList<ProjOutputFlexData> combinations);

        void SuffixBasicTranslate();
    }
}
