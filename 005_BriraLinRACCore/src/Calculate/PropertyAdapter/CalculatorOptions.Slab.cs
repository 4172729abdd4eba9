using System.Collections.Generic;
using System.Globalization;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using Wrapper = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the slab calculators read and write: the property calculated (its number and value), the
    /// component's values by code, the initialization properties handed in (none by default), the
    /// elements a calculation created, and the element's measures.
    /// </summary>
    public partial class CalculatorOptions
    {
        private readonly List<object> _createdElements = new List<object>();

        public CalculationProperty Property
        {
            get { return new CalculationProperty(CurrentInstance, PropertyItem); }
        }

        public ComponentValues ComponentFrom
        {
            get { return new ComponentValues(this); }
        }

        /// <summary>
        /// The initialization properties handed to the calculation; none unless set.
        /// </summary>
        public object Props { get; set; }

        public IList<object> CreatedElements
        {
            get { return _createdElements; }
        }

        public ElementWrapperHelper WrapperHelper
        {
            get { return new ElementWrapperHelper(CurrentInstance == null ? null : CurrentInstance.Instance); }
        }
    }

    /// <summary>
    /// The property a calculation is for: its number (PropID: the property item's Id) and its value on
    /// the component (the result under its code), as a number or a text.
    /// </summary>
    public class CalculationProperty
    {
        private readonly ModelInstance _instance;
        private readonly PropertyItem _item;

        public CalculationProperty(ModelInstance instance, PropertyItem item)
        {
            _instance = instance;
            _item = item;
        }

        public int PropID
        {
            get { return _item == null ? 0 : _item.Id; }
        }

        private InterResult Result
        {
            get { return _instance == null || _instance.AnalysisStatus == null || _item == null ? null : _instance.AnalysisStatus.GetResult(_item.Code); }
        }

        private void Set(InterResult result)
        {
            if (_instance != null && _instance.AnalysisStatus != null && _item != null)
            {
                _instance.AnalysisStatus.SetResult(_item.Code, result);
            }
        }

        public double DoubleValue
        {
            get { return Result == null ? 0.0 : Result.Value; }
            set { Set(new InterResult(_item == null ? null : _item.Code, value)); }
        }

        public string TextValue
        {
            get { return Result == null ? null : Result.Text; }
            set { Set(new InterResult(_item == null ? null : _item.Code, value)); }
        }

        /// <summary>
        /// The value as text: its text, else its number.
        /// </summary>
        public string Value
        {
            get { return Result == null ? null : Result.Text ?? Result.Value.ToString(CultureInfo.InvariantCulture); }
            set
            {
                double number;
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    DoubleValue = number;
                }
                else
                {
                    TextValue = value;
                }
            }
        }
    }

    /// <summary>
    /// The component's values by code (CalculatorOptions.GetValue); a value's own values are the
    /// component's under the inner code.
    /// </summary>
    public class ComponentValues
    {
        private readonly CalculatorOptions _options;

        public ComponentValues(CalculatorOptions options)
        {
            _options = options;
        }

        public ComponentValue this[string code]
        {
            get
            {
                var value = _options.GetValue(code, true);
                return value == null ? null : new ComponentValue(_options, value);
            }
        }
    }

    public class ComponentValue
    {
        private readonly CalculatorOptions _options;
        private readonly object _value;

        public ComponentValue(CalculatorOptions options, object value)
        {
            _options = options;
            _value = value;
        }

        public string Value
        {
            get { return System.Convert.ToString(_value, CultureInfo.InvariantCulture); }
        }

        public double DoubleValue
        {
            get
            {
                double number;
                return _value is double ? (double)_value : double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0.0;
            }
        }

        public ComponentValue this[string code]
        {
            get { return new ComponentValues(_options)[code] ?? new ComponentValue(_options, null); }
        }
    }

    /// <summary>
    /// The measures of an element a slab calculation takes: its volume and surface area (internal
    /// units), the units they are in; this product makes no direct shapes, so asking for one gives
    /// none.
    /// </summary>
    public class ElementWrapperHelper
    {
        private readonly Wrapper.IElement _element;

        public ElementWrapperHelper(Wrapper.IElement element)
        {
            _element = element;
            UpDown = new UnitSource();
        }

        public UnitSource UpDown { get; private set; }

        public double GetElementVolume(object unit)
        {
            double volume = 0.0;
            foreach (var solid in Drawing.DrawingSolids.Of(_element))
            {
                volume += solid.Volume;
            }
            return volume;
        }

        public double GetElementSurfacesArea()
        {
            double area = 0.0;
            foreach (var solid in Drawing.DrawingSolids.Of(_element))
            {
                area += solid.SurfaceArea;
            }
            return area;
        }

        public dynamic CreateVolumeDirectShape(object solid, Wrapper.BuiltInCategory category, object parameters, bool join = true)
        {
            return null;
        }
    }

    /// <summary>
    /// The units of the model (internal units).
    /// </summary>
    public class UnitSource
    {
        public object GetUnit()
        {
            return "ft";
        }
    }
}
