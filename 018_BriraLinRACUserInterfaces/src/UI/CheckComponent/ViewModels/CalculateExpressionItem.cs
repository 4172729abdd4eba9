using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// 计算式每个子项的对象
    /// </summary>
    public class CalculateExpressionItem : ExpressionItem
    {
        /// <summary>
        /// 实体
        /// </summary>
        private ISolid _solid;

        /// <summary>
        /// 模型和输出组合的公式对象
        /// </summary>
        private CalculateExpression _parentExpression;

        /// <summary>
        /// 前一个子项
        /// </summary>
        private CalculateExpressionItem _previous;

        /// <summary>
        /// 关联的构件类型
        /// </summary>
        private ComponentType _relatedComponentType;

        /// <summary>
        /// 实体
        /// </summary>
        public ISolid Solid
        {
            get { return _solid; }
            set { _solid = value; }
        }

        /// <summary>
        /// 选中
        /// </summary>
        public override bool IsSelected
        {
            get { return base.IsSelected; }
            set
            {
                // The base value is stored before the tree is refreshed, so the present call sees
                // the item already selected.
                base.IsSelected = value;
                if (value)
                {
                    // Selecting shows the item in the open check window; deselecting does not.
                    BriraLin.Framework.MefContainer.Container.GetExportedValue<ICheckComponentService>().SelectCalculateExpressionItem(this);
                }
            }
        }

        /// <summary>
        ///  每个项的父级公式
        /// </summary>
        public CalculateExpression ParentExpression
        {
            get { return _parentExpression; }
            private set { _parentExpression = value; }
        }

        /// <summary>
        /// 前一个子项
        /// </summary>
        public CalculateExpressionItem Previous
        {
            get { return _previous; }
            set { _previous = value; }
        }

        /// <summary>
        /// 关联的构件类型
        /// </summary>
        public ComponentType RelatedComponentType
        {
            get { return _relatedComponentType; }
            set { _relatedComponentType = value; }
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="parentExpression"></param>
        public CalculateExpressionItem(CalculateExpression parentExpression)
        {
            // The parent expression is fixed at construction and cannot be reassigned from
            // outside.
            this.ParentExpression = parentExpression;
        }

        /// <summary>
        /// 重写选择子项的命令
        /// </summary>
        protected override void DoSelectItem()
        {
            base.DoSelectItem();
            // Runs after the base command so any base selection work is done before the item is
            // shown in the open check window.
            BriraLin.Framework.MefContainer.Container.GetExportedValue<ICheckComponentService>().SelectCalculateExpressionItem(this);
        }
    }
}
