using System;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels
{
    /// <summary>
    /// An expression being edited and where it goes on OK.
    /// </summary>
    public class ExpressionEditViewModel
    {
        private readonly Action<string> apply;

        public ExpressionEditViewModel(string expression, Action<string> apply)
        {
            Expression = expression;
            this.apply = apply;
        }

        public string Expression { get; set; }

        public void Apply()
        {
            apply(Expression);
        }
    }
}
