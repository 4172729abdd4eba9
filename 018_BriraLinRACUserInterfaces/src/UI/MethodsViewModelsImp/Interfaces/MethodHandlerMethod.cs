namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    using BriraLin.RAC.UserInterfaces.UI.CommonControl.Models;
    using BriraLin.RAC.UserInterfaces.UI.CommonControl.ViewModels;
    using BriraLin.RAC.UserInterfaces.UI.MethodCommon.Views;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

    /// <summary>
    /// A method handler's method side: the expression helper its rows edit their expressions with.
    /// </summary>
    public class MethodHandlerMethod
    {
        private readonly RowExpressionEditor satisfyExpressionHelper = new RowExpressionEditor();

        public RowExpressionEditor SatisfyExpressionHelper
        {
            get { return satisfyExpressionHelper; }
        }
    }

    /// <summary>
    /// Edits a method row's calculation expression in the formula editor, over the handler's component type.
    /// </summary>
    public class RowExpressionEditor
    {
        public void DoSomethingWithExpressionViewModel(MethodDataBase row, IMethodHandler handler)
        {
            var expressionViewModel = new ExpressionViewModel();
            expressionViewModel.Initialize(ExpressionValueType.Formual, handler.ComponentType, row.DeConversion, UserMode.Standard);
            var view = new FormulaEditWindow
            {
                ViewModel =
                {
                    ExpressionViewModel = expressionViewModel
                }
            };
            view.ShowDialog();
            if (expressionViewModel.IsChecked)
            {
                row.DeConversion = expressionViewModel.Formual;
            }
        }
    }
}
