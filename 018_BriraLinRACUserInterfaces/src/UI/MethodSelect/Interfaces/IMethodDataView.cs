using System.Collections.Generic;
using System.Windows.Input;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces
{
    /// <summary>
    /// These are editable display fields for one method row in the selection view.
    /// </summary>
    public interface IMethodDataView
    {
        int Id { get; set; }
        
        string NumberText { get; set; }
        
        string TypeInfo { get; set; }
        
        string ProjName { get; set; }
        
        string Unit { get; set; }
        
        string Expression { get; set; }
        
        string DeConversion { get; set; }
        
        string AssignConversion { get; set; }
    }


    /// <summary>
    /// This is a display wrapper over a MethodTemplateBase held in InnerTemplate.
    /// </summary>
    public interface IMethodTemplateView
    {
        MethodTemplateBase InnerTemplate { get; }

        int Id { get; set; }

        string WriteDate { get; set; }

        string Name { get; set; }

        string MethodDescription { get; set; }

        string AutoJudgeCondition { get; set; }

        ICommand EditConditionCommand { get; set; }

        List<IMethodDataView> MethodDatas { get; set; }

        IMethodDataView MethodData { get; set; }

        List<QdFeatureDataView> FeatureViewDatas { get; set; }

        void Refresh();

        /// <summary>
        /// This writes the edited view fields back to the wrapped template.
        /// </summary>
        void ConfirmModifiedDatas();

        /// <summary>
        /// The method's place in its component type's list.
        /// </summary>
        MethodPreview Preview { get; }

        /// <summary>
        /// The method as the selection keeps it for its component type.
        /// </summary>
        IMethodTemplate ToMethodTemplate();

        /// <summary>
        /// Shows the values the method keeps besides its items.
        /// </summary>
        void ApplyParameterValueData(StorageDataValue dataValue);
    }
}
