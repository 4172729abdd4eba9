using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Views
{
    public partial class GuoLiangChuangTaiLayoutView
    {
        /// <summary>
        /// The window of the screen.
        /// </summary>
        public GuoLiangChuangTaiLayoutView(GuoLiangChuangTaiLayoutViewModel viewModel)
            : this()
        {
            LayoutViewModel = viewModel;
            DataContext = viewModel;
            viewModel.OwnerWindow = this;
        }

        /// <summary>
        /// Puts the edited text of the cell into its style; false when it did not change.
        /// </summary>
        private bool ModifyStyle(object content, int column, RuleCellStyle style)
        {
            string text = content == null ? null : content.ToString().Trim();
            if (style.Value == text)
            {
                return false;
            }
            style.Value = text;
            return true;
        }
    }
}
