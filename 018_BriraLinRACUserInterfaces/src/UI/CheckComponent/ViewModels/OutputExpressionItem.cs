/*
 * Output entry of an expression combination; its select command runs only the empty base
 * behaviour, so unlike calculation items it calls no check component service.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// 用于计算式组合中的输出的子项
    /// </summary>
    public class OutputExpressionItem : ExpressionItem
    {
        /// <summary>
        /// 重写单项命令
        /// </summary>
        protected override void DoSelectItem()
        {
            base.DoSelectItem();
        }

        /// <summary>
        /// 构造器
        /// </summary>
        public OutputExpressionItem()
        {
        }
    }
}
