using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.UserExtensions;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The deduction's instances under the other names calculators read them by: the host (the
    /// instance deducted from) and the linked or sub instance (the one deducted), the components
    /// around the host, the host's solid and curves, the rule's settings and the geometry service.
    /// </summary>
    public partial class CalculatorOptions
    {
        private IList<ModelInstance> _instanceList;
        private CalculationService _service;

        /// <summary>The instance deducted from (the current instance).</summary>
        public ModelInstance HostModelInstance
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>The instance deducted (the deduct instance).</summary>
        public ModelInstance LinkModelInstance
        {
            get { return DeductInstance; }
            set { DeductInstance = value; }
        }

        /// <summary>The instance being calculated.</summary>
        public ModelInstance Instance
        {
            get { return CurrentInstance; }
            set { CurrentInstance = value; }
        }

        /// <summary>The instance deducted, as found for this deduction.</summary>
        public ModelInstance DaleSuccessDeductCompoentInstances
        {
            get { return DeductInstance; }
            set { DeductInstance = value; }
        }

        /// <summary>The instance deducted, read by its named values; null without one.</summary>
        public DeductSubInstance SubInstance
        {
            get { return DeductInstance == null ? null : new DeductSubInstance(DeductInstance); }
        }

        /// <summary>
        /// The deducted instance's value of the property being calculated; null without a deduct
        /// instance or a property.
        /// </summary>
        public DeductPropertyValue DedcutPropertyValue
        {
            get
            {
                if (DeductInstance == null || PropertyItem == null)
                {
                    return null;
                }
                var value = DeductInstance.GetNamedValue(PropertyItem.Name);
                return value == null ? null : new DeductPropertyValue(value);
            }
        }

        /// <summary>What the calculation answered for the deduction, if anything.</summary>
        public object Response { get; set; }

        /// <summary>The quantity the property calculates (the property's name).</summary>
        public string ForQuantity
        {
            get { return PropertyItem == null ? null : PropertyItem.Name; }
        }

        /// <summary>The solid of the property (its solid, else the instance's).</summary>
        public ISolid Solid
        {
            get { return CurrentSolid ?? (CurrentInstance == null || CurrentInstance.Instance == null ? null : CurrentInstance.Solid); }
        }

        /// <summary>The location curve of the current instance (none without one).</summary>
        public IList<ICurve> Curves
        {
            get { return CurvesOf(CurrentInstance); }
        }

        /// <summary>The location curve of the instance calculated before (none without one).</summary>
        public IList<ICurve> LastCurves
        {
            get { return CurvesOf(LastModelInstance); }
        }

        /// <summary>
        /// The instances handed with the options: as set, else the components that meet the current
        /// instance.
        /// </summary>
        public IList<ModelInstance> InstanceList
        {
            get { return _instanceList ?? (_instanceList = CurrentModel.GetIntersectComponents(CurrentInstance)); }
            set { _instanceList = value; }
        }

        /// <summary>The components around the current instance.</summary>
        public InstanceContainer Container
        {
            get { return new InstanceContainer(this); }
        }

        /// <summary>The calculation task: its rule's settings.</summary>
        public CalculationTask Task
        {
            get { return new CalculationTask(this); }
        }

        /// <summary>The geometry service and error log of the calculation.</summary>
        public CalculationService Service
        {
            get { return _service ?? (_service = new CalculationService(this)); }
        }

        private static IList<ICurve> CurvesOf(ModelInstance instance)
        {
            var curve = instance == null ? null : instance.LocationCurve;
            return curve == null ? new List<ICurve>() : new List<ICurve> { curve };
        }
    }

    /// <summary>
    /// The components around the current instance.
    /// </summary>
    public class InstanceContainer
    {
        private readonly CalculatorOptions _options;

        public InstanceContainer(CalculatorOptions options)
        {
            _options = options;
        }

        /// <summary>The components that meet the current instance.</summary>
        public IList<ModelInstance> Current
        {
            get { return CurrentModel.GetIntersectComponents(_options.CurrentInstance); }
        }

        /// <summary>The current instance with its element's host geometry.</summary>
        public ContainedInstance Instance
        {
            get { return new ContainedInstance(_options.CurrentInstance); }
        }
    }

    /// <summary>
    /// The calculation task of the options: the deduction rule in use.
    /// </summary>
    public class CalculationTask
    {
        public CalculationTask(CalculatorOptions options)
        {
            CalRule = new CalculationRule(options);
        }

        public CalculationRule CalRule { get; private set; }
    }

    /// <summary>
    /// The settings of the deduction rule in use: each of its rule entries "name=value" (or a
    /// bare "name", set to itself) by name.
    /// </summary>
    public class CalculationRule
    {
        private readonly IDictionary<string, object> _table = new Dictionary<string, object>();

        public CalculationRule(CalculatorOptions options)
        {
            var rules = new List<DB.Rules.DeductionRuleItem>();
            if (options.DeductionRuleItem != null)
            {
                rules.Add(options.DeductionRuleItem);
            }
            if (options.DeductionRuleItemList != null)
            {
                rules.AddRange(options.DeductionRuleItemList.Where(r => r != null));
            }
            foreach (var entry in rules.Where(r => r.RuleList != null).SelectMany(r => r.RuleList).Where(e => !string.IsNullOrEmpty(e)))
            {
                var at = entry.IndexOf('=');
                var name = (at < 0 ? entry : entry.Substring(0, at)).Trim();
                if (!_table.ContainsKey(name))
                {
                    _table[name] = at < 0 ? name : entry.Substring(at + 1).Trim();
                }
            }
        }

        /// <summary>The settings by name; an absent name reads null.</summary>
        public RuleTable StringTable
        {
            get { return new RuleTable(_table); }
        }

        public class RuleTable
        {
            private readonly IDictionary<string, object> _table;

            internal RuleTable(IDictionary<string, object> table)
            {
                _table = table;
            }

            public object this[string name]
            {
                get
                {
                    object value;
                    return name != null && _table.TryGetValue(name, out value) ? value : null;
                }
            }
        }
    }

    /// <summary>
    /// The deducted instance read by its named values.
    /// </summary>
    public class DeductSubInstance
    {
        private readonly ModelInstance _instance;

        public DeductSubInstance(ModelInstance instance)
        {
            _instance = instance;
        }

        /// <summary>The element id of the instance (0 without an element).</summary>
        public long id
        {
            get { return _instance.Instance == null || _instance.Instance.Id == null ? 0 : _instance.Instance.Id.IntegerValue; }
        }

        /// <summary>The named value (a number as double).</summary>
        public object this[string name]
        {
            get
            {
                var value = _instance.GetNamedValue(name);
                return value is int ? (double)(int)value : value;
            }
        }

        /// <summary>The value named by the property (its name as text).</summary>
        public object this[object property]
        {
            get { return this[property == null ? null : property.ToString()]; }
        }

        /// <summary>The named value as a value of the given kind.</summary>
        public DeductPropertyValue this[PropertyType type, string name]
        {
            get { return new DeductPropertyValue(_instance.GetNamedValue(name), type); }
        }
    }

    /// <summary>
    /// A property value as calculators read it: its kind and its value as text.
    /// </summary>
    public class DeductPropertyValue
    {
        public DeductPropertyValue(object value)
            : this(value, value is double || value is int ? PropertyType.NumbericType : PropertyType.String)
        {
        }

        public DeductPropertyValue(object value, PropertyType type)
        {
            ComputeValue = value == null ? null : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            PropertyType = type;
        }

        public PropertyType PropertyType { get; private set; }

        /// <summary>The value as text.</summary>
        public object ComputeValue { get; private set; }

        public string ComputeValueAsString()
        {
            return (string)ComputeValue;
        }
    }
}
