using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.DataService;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Views.FormulaEditControl
{
    /// <summary>
    /// The rule formula editor's model: the component's properties (over the property groups given)
    /// and the formula edited, as the common formula editor shows them.
    /// </summary>
    public class FormulaEditViewModel : FormulaEditWindowViewModel
    {
        public FormulaEditViewModel(IPropertyGroupManager propertyGroupManager, ComponentType component, string formula)
        {
            var container = MefContainer.Container;
            ExpressionViewModel = new ExpressionViewModel
            {
                ExpressionDataService = new ComponentExpressionDataService(container.GetExportedValue<IComponentGroupManager>(), propertyGroupManager, container.GetExportedValue<IProjInfoManager>())
            };
            ExpressionViewModel.Initialize(ExpressionValueType.Formual, component, formula, UserMode.Standard);
        }

        /// <summary>
        /// The formula as edited.
        /// </summary>
        public string Expressions
        {
            get { return ExpressionViewModel.Formual; }
        }
    }
}
