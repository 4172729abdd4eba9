using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        private CalculationItemModel _model;

        /// <summary>The item calculated (the component with the unit of its quantity and the quantity kept on it).</summary>
        public object Model
        {
            get { return _model ?? (_model = new CalculationItemModel(this)); }
        }

        /// <summary>The element the calculation refers to: the id of the calculated component's element (null without one).</summary>
        public BriraLin.RvtWrapper.Core.DB.IElementId Reference
        {
            get { return CurrentInstance == null ? null : CurrentInstance.Reference; }
        }
    }

    /// <summary>An other-face (其它面) item: its component, the unit of its quantity and the quantity kept on it.</summary>
    public interface I_QiTaMian
    {
        ModelInstance Component { get; }

        string Unit { get; }

        decimal Quantity { get; set; }
    }

    /// <summary>The item a calculation is for: the component calculated, in the unit the rule in force gives.</summary>
    public class CalculationItemModel : I_QiTaMian
    {
        private readonly CalculatorOptions _options;

        public CalculationItemModel(CalculatorOptions options)
        {
            _options = options;
        }

        public ModelInstance Component
        {
            get { return _options.CurrentInstance; }
        }

        /// <summary>The unit of the rule in force (null without a rule).</summary>
        public string Unit
        {
            get { return _options.DeductionRuleItem == null ? null : _options.DeductionRuleItem.UnitName; }
        }

        public decimal Quantity { get; set; }
    }
}
