/*
 * A window built on BimWindowBase and exported through MEF as non-shared. MEF injects its view
 * model into the ViewModel property, which stores it as the DataContext so the XAML bindings
 * resolve against it.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.Views
{
    /// <summary>
    /// InstructionWindow.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public partial class InstructionWindow : BimWindowBase
    {
        /// <summary>
        /// 视图模型
        /// </summary>
        [Import]
        public InstructionViewModel ViewModel
        {
            // Yields null while no view model has been assigned, or when the DataContext holds
            // some other type.
            get { return DataContext as InstructionViewModel; }
            set
            {
                // MEF sets imported properties after the constructor has run, so bindings built by
                // InitializeComponent first see a null DataContext and refresh once this is
                // assigned.
                this.DataContext = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public InstructionWindow()
        {
            InitializeComponent();
        }
    }
}
