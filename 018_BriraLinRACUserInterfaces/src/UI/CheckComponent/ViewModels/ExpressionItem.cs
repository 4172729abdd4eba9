using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// 公式项的基类
    /// </summary>
    public abstract class ExpressionItem : NotificationObject
    {
        /// <summary>
        /// 公式内容
        /// </summary>
        private string _expressionContent;

        /// <summary>
        /// 选中
        /// </summary>
        private bool _isSelected;

        /// <summary>
        ///  选中命令
        /// </summary>
        private ICommand _selectExpressionCommand;

        /// <summary>
        /// 公式内容
        /// </summary>
        public string ExpressionContent
        {
            get { return _expressionContent; }
            // Setters raise no change notification, so bound views read values once and do not
            // update later.
            set { _expressionContent = value; }
        }

        /// <summary>
        /// 选中
        /// </summary>
        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// 是否已手工调整
        /// </summary>
        public bool IsAdjusted { get; set; }

        /// <summary>
        /// 手工调整后的值(公式的计算结果)
        /// </summary>
        public string AdjustValue { get; set; }

        /// <summary>
        /// 选中命令
        /// </summary>
        public ICommand SelectExpressionCommand
        {
            get { return _selectExpressionCommand; }
            private set { _selectExpressionCommand = value; }
        }

        /// <summary>
        /// 构造器
        /// </summary>
        public ExpressionItem()
        {
            // The command calls the virtual hook, so subclasses change click behaviour by
            // overriding it rather than replacing the command.
            SelectExpressionCommand = new DelegateCommand(DoSelectItem);
        }

        /// <summary>
        /// 选中执行
        /// </summary>
        protected virtual void DoSelectItem() { }
    }
}
