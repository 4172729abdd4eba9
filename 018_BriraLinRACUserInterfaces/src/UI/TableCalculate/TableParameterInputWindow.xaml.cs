/*
 * Defines a parameter input window exported through MEF, with NonShared creation giving each
 * import a fresh instance. Its view model is injected into a property, which this code does not
 * assign to DataContext.
 */
namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate
{
    using System.Windows;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels;
    using BriraLin.RAC.UserInterfaces.Common;

    /// <summary>
    /// 表格计算参数输入交互类.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public partial class TableParameterInputWindow : BimWindowBase
    {
        /// <summary>
        /// 初始化表格计算参数输入窗口.
        /// </summary>
        public TableParameterInputWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 参数输入窗口.
        /// </summary>
        [Import]
        public TableParameterInputViewModel TableParameterInputViewModel { get; set; }
    }
}
