using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon
{
    /// <summary>
    /// 计算与换算: a quota item's quantity formula and its code conversion.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CalculatorAndConversionWindow : BimWindowBase
    {
        public CalculatorAndConversionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF after construction; it is the window's data context.
        /// </summary>
        [Import]
        public CalculatorAndConversionViewModel ViewModel
        {
            get { return DataContext as CalculatorAndConversionViewModel; }
            set { DataContext = value; }
        }
    }
}
