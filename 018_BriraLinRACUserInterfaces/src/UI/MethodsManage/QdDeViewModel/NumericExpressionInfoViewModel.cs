using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels
{
    /// <summary>
    /// A quota row's quantity expression: its code, its row, its state and whether it is locked against edits.
    /// </summary>
    public class NumericExpressionInfoViewModel
    {
        public string Code { get; set; }

        public DeTemplateItem Parent { get; set; }

        public NumericExpressionState State { get; set; }

        public bool IsLock { get; set; }
    }
}
