/*
 * Code-behind for a window that MEF creates anew for each import. Its DuplicateAreaViewModel is
 * injected through an imported property backed by DataContext, so the XAML bindings resolve
 * against that view model.
 */
using BriraLin.RAC.Core.DataEntity;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels;
using C1.WPF.FlexGrid;
using System.ComponentModel.Composition;



namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JianZhuMianjiCreators.Views
{
    /// <summary>
    /// DuplicateArea.xaml 的交互逻辑
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DuplicateArea : BimWindowBase
    {
        #region Properties

        /// <summary>
        /// 获取或设置 DuplicateArea 的 ViewModel
        /// </summary>
        [Import]
        public DuplicateAreaViewModel DuplicateAreaViewModel
        {
            get
            {
                // The cast throws if DataContext holds any other type, and returns null before the
                // import has set it.
                return (DuplicateAreaViewModel)this.DataContext;
            }
            set
            {
                // Replacing DataContext makes every inherited binding in the window re-evaluate
                // against the new view model.
                this.DataContext = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// 初始化 DuplicateArea 类的新实例
        /// </summary>
        public DuplicateArea()
        {
            // Builds the XAML-defined content, including the grid, before any view model is
            // assigned.
            InitializeComponent();
            
        }

        #endregion

        #region Reponse Event

        private void FlexGrid_ValidatingCellEdit(object sender, CellRangeEventArgs e)
        {
            
        }

        #endregion
    }
}
