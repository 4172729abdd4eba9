/*
 * Code-behind for a window that MEF creates anew for each import. Its view model is injected
 * through an imported property that stores it as the DataContext. When the window finishes
 * loading, it runs the view model's LoadedCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core;
using C1.WPF.FlexGrid;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiDuplicate.ViewModels;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.Views
{
    /// <summary>
    /// CreateAreaPlanView.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CreateAreaPlanView : BimWindowBase
    {
        #region Properties

        /// <summary>
        /// 获取或设置 CreateAreaPlanView 的 ViewModel
        /// </summary>
        [Import]
        public CreateAreaPlanViewModel CreateAreaPlanViewModel
        {
            get
            {
                // The cast throws if DataContext holds any other type, and returns null while
                // DataContext is still null.
                return (CreateAreaPlanViewModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// 初始化 CreateAreaPlanView 类的新实例
        /// </summary>
        public CreateAreaPlanView()
        {
            // InitializeComponent builds the XAML content first. The handler reads the view model
            // at load time rather than here, because MEF sets imported properties only after the
            // constructor has returned.
            InitializeComponent();
            // The levels are read as the window opens.
            Loaded += (sender, e) => CreateAreaPlanViewModel.LoadedCommand.Execute();
        }

        #endregion
    }
}
