using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>
        /// The mark of the base component's element (its ALL_MODEL_MARK parameter; null without one).
        /// </summary>
        public string InstanceTag
        {
            get
            {
                var element = BaseComponent == null ? null : BaseComponent.Instance;
                var mark = element == null ? null : element.get_Parameter(BuiltInParameter.ALL_MODEL_MARK);
                return mark == null ? null : mark.AsString();
            }
        }
    }
}
