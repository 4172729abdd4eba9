using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.Views
{
    /// <summary>
    /// 公式编辑: edits a formula over the component's properties (its view model is made with it).
    /// </summary>
    public partial class FormulaEditWindow : BimWindowBase
    {
        public FormulaEditWindow()
        {
            InitializeComponent();
            DataContext = new FormulaEditWindowViewModel();
        }

        public FormulaEditWindowViewModel ViewModel
        {
            get { return (FormulaEditWindowViewModel)DataContext; }
        }
    }
}
