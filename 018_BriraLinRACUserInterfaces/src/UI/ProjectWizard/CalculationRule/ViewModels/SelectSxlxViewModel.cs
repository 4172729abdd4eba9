using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    /// <summary>
    /// The attribute-type (属性类型) selection: the formula picked and whether it was cancelled.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectSxlxViewModel : NotificationObject
    {
        public SelectSxlxViewModel()
        {
            FormulaViewModel = new ExpressionViewModel();
        }

        public bool IsCancelled { get; set; }

        public ExpressionViewModel FormulaViewModel { get; private set; }
    }
}
