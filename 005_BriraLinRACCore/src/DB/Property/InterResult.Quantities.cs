using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// A deduction result seen by quantity: its quantities by kind, the original and deducted
    /// volume, area and span, the instance it belongs to, and the named values read as parameters
    /// or counts.
    /// </summary>
    public partial class InterResult : IQuantity
    {
        private QuantityUnit _quantityUnit;
        private readonly IDictionary<double, double> _keyedValues = new Dictionary<double, double>();
        private readonly IDictionary<string, Dictionary<long, ComponentDetailInfo>> _componentOriginInfo = new Dictionary<string, Dictionary<long, ComponentDetailInfo>>();
        private readonly List<InterResult> _relatedResults = new List<InterResult>();
        private readonly List<ComponentInstance> _componentInstances = new List<ComponentInstance>();
        private ResultPropertyData _propertyData;
        private ResultPropertyData _deductions;
        private IList<InterResult> _adjuestResult = new List<InterResult>();

        /// <summary>
        /// The results the value is adjusted by: setting them takes their values off the value.
        /// </summary>
        public IList<InterResult> AdjuestResult
        {
            get { return _adjuestResult; }
            set
            {
                _adjuestResult = value ?? new List<InterResult>();
                foreach (var part in _adjuestResult)
                {
                    Add(part);
                }
            }
        }

        /// <summary>
        /// The deductions made from the result: each one added is taken off the value.
        /// </summary>
        public ResultPropertyData Deductions
        {
            get { return _deductions ?? (_deductions = new ResultPropertyData(this)); }
        }

        /// <summary>
        /// The parts of the result as property data: a part added is taken off the value.
        /// </summary>
        public ResultPropertyData PropertyData
        {
            get { return _propertyData ?? (_propertyData = new ResultPropertyData(this)); }
        }

        /// <summary>
        /// The components the result counts.
        /// </summary>
        public IList<ComponentInstance> ComponentInstances
        {
            get { return _componentInstances; }
        }

        /// <summary>
        /// The result's quantities by kind (the kind it is counted in is its Value).
        /// </summary>
        public QuantityUnit QuantityUnit
        {
            get { return _quantityUnit ?? (_quantityUnit = new QuantityUnit(this)); }
            set
            {
                QuantityUnit.Type = value == null ? QuantityType.None : value.Type;
                QuantityUnit.Name = value == null ? null : value.Name;
            }
        }

        /// <summary>
        /// What the value is (its expression).
        /// </summary>
        public string Desc
        {
            get { return Express; }
            set { Express = value; }
        }

        /// <summary>
        /// The instance the result was calculated for.
        /// </summary>
        public ModelInstance Instance { get; set; }

        /// <summary>
        /// The named values read as parameters of the result.
        /// </summary>
        public NamedValues Parameters
        {
            get { return new NamedValues(this); }
        }

        /// <summary>
        /// The named values read as counts (of elements, of parts ...).
        /// </summary>
        public NamedValues Count
        {
            get { return new NamedValues(this); }
        }

        /// <summary>
        /// Amounts already added to the value, by the key of what added them.
        /// </summary>
        public IDictionary<double, double> Values
        {
            get { return _keyedValues; }
        }

        /// <summary>
        /// The components a value came from, by who recorded them and by their id.
        /// </summary>
        public IDictionary<string, Dictionary<long, ComponentDetailInfo>> ComponentOriginInfo
        {
            get { return _componentOriginInfo; }
        }

        /// <summary>
        /// The results of the components this one is deducted by.
        /// </summary>
        public IList<InterResult> RelatedResults
        {
            get { return _relatedResults; }
        }

        /// <summary>
        /// The option the result was calculated under: its property's result is this result.
        /// </summary>
        public ResultOption Option
        {
            get { return new ResultOption(this); }
        }

        /// <summary>The volume before deduction (the volume quantity).</summary>
        public double VolumeOriginal
        {
            get { return QuantityUnit.Volume; }
            set { QuantityUnit.Volume = value; }
        }

        /// <summary>The area before deduction (the area quantity).</summary>
        public double AreaOriginal
        {
            get { return QuantityUnit.Area; }
            set { QuantityUnit.Area = value; }
        }

        /// <summary>The span before deduction (the length quantity).</summary>
        public double SpanOriginal
        {
            get { return QuantityUnit.Length; }
            set { QuantityUnit.Length = value; }
        }

        /// <summary>Sets a named partial value, replacing any earlier one.</summary>
        public void AddResult(string name, double value)
        {
            this[name] = value;
        }

        /// <summary>How the result is to be handled (declared by hand ...).</summary>
        public ResultFlag Flag { get; set; }

        /// <summary>A note on the result.</summary>
        public string Info { get; set; }

        /// <summary>The value the result gives out (its value).</summary>
        public double Output
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The raw value of the result.</summary>
        public double RawValue
        {
            get { return GetNumber("RawValue"); }
            set { this["RawValue"] = value; }
        }

        /// <summary>The raw value of the result's type: as set, else the value.</summary>
        public double TypeRawValue
        {
            get { return this["TypeRawValue"] is double ? (double)this["TypeRawValue"] : Value; }
            set { this["TypeRawValue"] = value; }
        }

        /// <summary>The total a deduction hands back beside the value.</summary>
        public double ReturnDeductionValue
        {
            get { return GetNumber("ReturnDeductionValue"); }
            set { this["ReturnDeductionValue"] = value; }
        }

        /// <summary>The volume deducted.</summary>
        public double VolumeZero
        {
            get { return GetNumber("VolumeZero"); }
            set { this["VolumeZero"] = value; }
        }

        /// <summary>The area deducted.</summary>
        public double AreaZero
        {
            get { return GetNumber("AreaZero"); }
            set { this["AreaZero"] = value; }
        }

        /// <summary>The span deducted.</summary>
        public double SpanZero
        {
            get { return GetNumber("SpanZero"); }
            set { this["SpanZero"] = value; }
        }

        /// <summary>The volume deducted.</summary>
        public double DedactVolume
        {
            get { return GetNumber("DedactVolume"); }
            set { this["DedactVolume"] = value; }
        }

        /// <summary>The general bill quantity of the result.</summary>
        public double TongYongGongChengLiang
        {
            get { return GetNumber("TongYongGongChengLiang"); }
            set { this["TongYongGongChengLiang"] = value; }
        }

        /// <summary>The physical quantity of the result.</summary>
        public double ShiWuGongChengLiang
        {
            get { return GetNumber("ShiWuGongChengLiang"); }
            set { this["ShiWuGongChengLiang"] = value; }
        }

        /// <summary>The thickness of the component.</summary>
        public double THINCNESS
        {
            get { return GetNumber("THINCNESS"); }
            set { this["THINCNESS"] = value; }
        }

        /// <summary>The height of the component.</summary>
        public double HEIGHT
        {
            get { return GetNumber("HEIGHT"); }
            set { this["HEIGHT"] = value; }
        }

        /// <summary>
        /// Adds the quantity to the named value (absent counts as 0).
        /// </summary>
        public void AddProperty(string name, IQuantity quantity)
        {
            if (quantity != null)
            {
                AddValue(name, quantity.Value);
            }
        }

        /// <summary>
        /// The component the result is for (its instance).
        /// </summary>
        public ModelInstance Component
        {
            get { return Instance; }
            set { Instance = value; }
        }

        /// <summary>
        /// The parts the result counts (its sub results).
        /// </summary>
        public IList<InterResult> Outputs
        {
            get { return SubItems; }
        }

        /// <summary>
        /// Stops counting the given parts: each is dropped from the sub results and its value from the
        /// result's value.
        /// </summary>
        public void Remove(IEnumerable<InterResult> parts)
        {
            foreach (var part in (parts ?? Enumerable.Empty<InterResult>()).ToList())
            {
                if (SubItems.Remove(part))
                {
                    Value -= part.Value;
                }
            }
        }

        /// <summary>
        /// Takes a part of the quantity off the result (its value deducted), keeping it as a sub
        /// result.
        /// </summary>
        public void Add(IQuantity part)
        {
            if (part == null)
            {
                return;
            }
            SubItems.Add(new InterResult(part.Value) { Instance = Instance });
            Value -= part.Value;
            DeductMode = Enum.DeductMode.Deduction;
        }

        private double GetNumber(string name)
        {
            var value = this[name];
            return value is double ? (double)value : value is int ? (int)value : 0.0;
        }

        /// <summary>
        /// The named values of a result, read one by one.
        /// </summary>
        public class NamedValues
        {
            private readonly InterResult _result;

            internal NamedValues(InterResult result)
            {
                _result = result;
            }

            public ParameterValue this[string name]
            {
                get { return new ParameterValue(_result[name]); }
                set { _result[name] = value.Value; }
            }

            public IEnumerable<string> Keys
            {
                get { return _result.Select(pair => pair.Key).ToList(); }
            }

            /// <summary>Sets the component's named parameter (named by the component's Id and the name).</summary>
            public void Add(ModelInstance component, string name, string value)
            {
                _result[Key(component, name)] = value;
            }

            /// <summary>Replaces the component's named parameter.</summary>
            public void Update(ModelInstance component, string name, string value)
            {
                _result[Key(component, name)] = value;
            }

            private static string Key(ModelInstance component, string name)
            {
                return component == null ? name : component.Id + ":" + name;
            }
        }
    }

    /// <summary>How a result is to be handled.</summary>
    public enum ResultFlag
    {
        None = 0,
        NeedToDeclare
    }

    /// <summary>
    /// The parts of a result: each part added is taken off the result (see InterResult.Add).
    /// </summary>
    public class ResultPropertyData : System.Collections.ObjectModel.Collection<IQuantity>
    {
        private readonly InterResult _result;

        public ResultPropertyData(InterResult result)
        {
            _result = result;
        }

        protected override void InsertItem(int index, IQuantity item)
        {
            base.InsertItem(index, item);
            _result.Add(item);
        }
    }

    /// <summary>
    /// The option of a result: the property it was calculated for, whose result it is.
    /// </summary>
    public class ResultOption
    {
        public ResultOption(InterResult result)
        {
            Prop = new ResultProperty { Result = result };
        }

        public ResultProperty Prop { get; private set; }
    }

    /// <summary>
    /// A property and its result.
    /// </summary>
    public class ResultProperty
    {
        public InterResult Result { get; set; }
    }

    /// <summary>
    /// One component a value came from.
    /// </summary>
    public class ComponentDetailInfo
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public object DResponse { get; set; }
        public object DValue { get; set; }
    }

    /// <summary>
    /// A named value read as a number or a text: compares with either (an absent value is 0 and
    /// null).
    /// </summary>
    public struct ParameterValue
    {
        private readonly object _value;

        public ParameterValue(object value)
        {
            _value = value;
        }

        public object Value
        {
            get { return _value; }
        }

        public double AsDouble()
        {
            double number;
            return _value is double ? (double)_value
                : _value is int ? (int)_value
                : _value != null && double.TryParse(_value.ToString(), out number) ? number : 0.0;
        }

        public override string ToString()
        {
            return _value == null ? null : _value.ToString();
        }

        public static implicit operator ParameterValue(double value)
        {
            return new ParameterValue(value);
        }

        public static implicit operator double(ParameterValue value)
        {
            return value.AsDouble();
        }

        public static implicit operator string(ParameterValue value)
        {
            return value.ToString();
        }

        public static bool operator ==(ParameterValue left, double right)
        {
            return left.AsDouble() == right;
        }

        public static bool operator !=(ParameterValue left, double right)
        {
            return !(left == right);
        }

        public static bool operator ==(ParameterValue left, string right)
        {
            return left.ToString() == right;
        }

        public static bool operator !=(ParameterValue left, string right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is ParameterValue && Equals(((ParameterValue)obj)._value, _value);
        }

        public override int GetHashCode()
        {
            return _value == null ? 0 : _value.GetHashCode();
        }
    }
}
