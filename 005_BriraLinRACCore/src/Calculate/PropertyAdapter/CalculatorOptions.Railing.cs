using System;
using System.Collections.Generic;
using System.Globalization;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the railing calculators read: the result handed in (a blank one without), the ids of the
    /// parameters handed in (none by default), the bar layout (the component's value BLayout, 0
    /// without), and the component's values by name (Dbv).
    /// </summary>
    public partial class CalculatorOptions
    {
        private IList<int> _paramIds;

        public InterResult InResult
        {
            get { return InterResult ?? new InterResult(); }
        }

        public IList<int> ParamIds
        {
            get { return _paramIds ?? (_paramIds = new List<int>()); }
            set { _paramIds = value; }
        }

        public int BLayout
        {
            get
            {
                var value = GetValue("BLayout", true);
                return value is double ? (int)Math.Round((double)value) : 0;
            }
        }

        public ComponentValueSource Dbv
        {
            get { return new ComponentValueSource(this); }
        }
    }

    /// <summary>
    /// The component's values by name, converted to the type asked for (its default without one).
    /// </summary>
    public class ComponentValueSource
    {
        private readonly CalculatorOptions _options;

        public ComponentValueSource(CalculatorOptions options)
        {
            _options = options;
        }

        public T GetPropValue<T>(string name)
        {
            var value = _options.GetValue(name, true);
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
