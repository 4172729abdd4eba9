using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// The data of a unit's element a wall-face calculation reads, by the name of the kind asked for:
    /// echoCoordTrans (the instance's transform; null, the identity, for other elements),
    /// referenceLine (its location line), GhostUserHeight (its unconnected height).
    /// </summary>
    public class CalUnitParameters
    {
        private readonly IElement _element;

        public CalUnitParameters(IElement element)
        {
            _element = element;
        }

        public CalUnitParameter get_Item(Enum kind)
        {
            switch (kind.ToString())
            {
                case "echoCoordTrans":
                    var instance = _element as IInstance;
                    return new CalUnitParameter(instance == null ? null : instance.GetTransform());
                case "referenceLine":
                    return new CalUnitParameter(Lookup("Location Line"));
                case "GhostUserHeight":
                    return new CalUnitParameter(Lookup("Unconnected Height"));
                default:
                    return new CalUnitParameter(null);
            }
        }

        private IParameter Lookup(string name)
        {
            return _element == null ? null : _element.LookupParameter(name);
        }
    }

    public class CalUnitParameter
    {
        private readonly object _value;

        public CalUnitParameter(object value)
        {
            _value = value;
        }

        public ITransform AsTransform()
        {
            return _value as ITransform;
        }

        public string AsString()
        {
            var parameter = _value as IParameter;
            return parameter == null ? string.Empty : parameter.AsValueString() ?? parameter.AsString() ?? string.Empty;
        }

        public double AsDouble()
        {
            var parameter = _value as IParameter;
            return parameter == null ? 0.0 : parameter.AsDouble();
        }
    }
}
