using System.Collections.ObjectModel;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core
{
    /// <summary>
    /// Reads and updates basic conversions and property combinations for a component type.
    /// </summary>
    public interface IBasicTranslateDataService
    {
        IRevitModelManager RMDataManage { get; }
        /// <summary>
        /// The isFilter flag switches between filtered and unfiltered combination data.
        /// </summary>
        ObservableCollection<ProjOutputFlexData> GetAttibuteCombinationData(ComponentType type, ProjOutputFlexData node, bool isFilter);

        ObservableCollection<BasicConversionData> GetBaseTranslateData(ComponentType type, ProjOutputFlexData node, string nodeType);

        void UpdateBasicTranslate(ComponentType type, BasicConversionData data);
        
        void UpDatePropertyCombination(ComponentType type, ProjOutputFlexData rowData, bool isFilter);
    }
}
