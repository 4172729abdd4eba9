using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The result's named partial values seen as properties: a property's value read or set goes to
    /// the value of its name on the result.
    /// </summary>
    public partial class InterResult
    {
        public IList<Property> Properties
        {
            get { return _values.Keys.ToList().Select(name => new Property(this, name)).ToList(); }
        }
    }

    /// <summary>One named value of a result (or a value computed on its own, without a result).</summary>
    public class Property
    {
        private readonly InterResult _result;
        private object _value;

        public Property(InterResult result, string name)
        {
            _result = result;
            PropertyDefinition = new PropertyDefinition { Name = name };
        }

        public Property(string name, object value)
        {
            PropertyDefinition = new PropertyDefinition { Name = name };
            _value = value;
        }

        public PropertyDefinition PropertyDefinition { get; private set; }

        public object Value
        {
            get { return _result != null ? _result[PropertyDefinition.Name] : _value; }
            set
            {
                if (_result != null) _result[PropertyDefinition.Name] = value;
                else _value = value;
            }
        }
    }

    public class PropertyDefinition
    {
        public string Name { get; set; }
    }
}
