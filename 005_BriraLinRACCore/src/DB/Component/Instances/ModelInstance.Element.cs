using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Geometry.Calculate.DB.Component;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The element of the instance as the beam calculators read it: the element itself, a measure
    /// taken of it, its box, and whether its line runs along a vector.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>
        /// The instance's calculated values by code, each with the value it holds (its default).
        /// </summary>
        public CalculatorValues Calculator
        {
            get { return new CalculatorValues(this); }
        }

        /// <summary>
        /// The unit the instance's values are given in (lengths in metres).
        /// </summary>
        public string Unit
        {
            get { return "m"; }
        }

        /// <summary>
        /// The integer id of the instance's element; -1 without one.
        /// </summary>
        public int InstanceId
        {
            get { return Instance == null || Instance.Id == null ? -1 : Instance.Id.IntegerValue; }
        }

        public IElement GetRacInternalElement()
        {
            return Instance;
        }

        /// <summary>
        /// A measure taken of the element; 0 without an element.
        /// </summary>
        public double DoWork(Func<IElement, double> work)
        {
            return Instance == null ? 0.0 : work(Instance);
        }

        /// <summary>
        /// The element's box; null without an element or a box.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get
            {
                var box = Instance == null ? null : Instance.get_BoundingBox(null);
                return box == null ? null : new BoundingBox
                {
                    XMin = box.Min.X, XMax = box.Max.X,
                    YMin = box.Min.Y, YMax = box.Max.Y,
                    ZMin = box.Min.Z, ZMax = box.Max.Z,
                };
            }
        }

        /// <summary>
        /// Whether the element's location line runs along the vector from one point to another;
        /// null when it has no line.
        /// </summary>
        public bool? IsParallelingToVector(Point3D from, Point3D to)
        {
            var curve = LocationCurve;
            if (curve == null)
            {
                return null;
            }
            var direction = (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
            var vector = new XYZ(to.X - from.X, to.Y - from.Y, to.Z - from.Z).Normalize();
            return direction.CrossProduct(vector).GetLength() < 1e-9;
        }
    }

    public partial class ModelInstance
    {
        /// <summary>
        /// A parameter of the instance's element by name (its value as text: as displayed, else its
        /// text; empty without the parameter).
        /// </summary>
        public InstanceParameter GetParameter(string name)
        {
            var parameter = Instance == null ? null : Instance.LookupParameter(name);
            return new InstanceParameter(name, parameter == null ? string.Empty : parameter.AsValueString() ?? parameter.AsString() ?? string.Empty);
        }
    }

    public class InstanceParameter
    {
        public InstanceParameter(string name, string valueText)
        {
            Name = name;
            Value = new InstanceParameterValue(valueText);
        }

        /// <summary>A named value as a parameter (its text is the value's invariant text).</summary>
        public InstanceParameter(object value)
            : this(null, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture))
        {
        }

        public string StringValue
        {
            get { return Value.ValueText; }
        }

        public string Name { get; private set; }

        public InstanceParameterValue Value { get; private set; }

        /// <summary>The value as a number (its leading number, 0 without one).</summary>
        public double AsDouble()
        {
            var match = System.Text.RegularExpressions.Regex.Match(StringValue ?? string.Empty, @"-?\d+(\.\d+)?");
            return match.Success ? double.Parse(match.Value, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
        }
    }

    public class InstanceParameterValue
    {
        public InstanceParameterValue(string valueText)
        {
            ValueText = valueText;
        }

        public string ValueText { get; private set; }
    }

    public partial class ModelInstance
    {
        /// <summary>
        /// The solid of the instance's element and its faces.
        /// </summary>
        public InstanceSolid GetSolid()
        {
            return new InstanceSolid(Solid);
        }

        /// <summary>
        /// What the instance is defined as: its category.
        /// </summary>
        public InstanceDefinition Definition
        {
            get { return new InstanceDefinition(GetCategory()); }
        }

        /// <summary>
        /// The instances the instance is made of (its children).
        /// </summary>
        public IList<ModelInstance> InstanceObjects
        {
            get
            {
                var domain = ChildrenIds == null ? null : GetDomain();
                return domain == null ? new List<ModelInstance>() : ChildrenIds.Select(domain.GetComponentInstance).Where(i => i != null).ToList();
            }
        }
    }

    public class InstanceSolid
    {
        public InstanceSolid(ISolid solid)
        {
            Solid = solid;
            Faces = solid == null ? new List<IFace>() : solid.Faces.Cast<IFace>().ToList();
        }

        public ISolid Solid { get; private set; }

        public IList<IFace> Faces { get; private set; }
    }

    public class InstanceDefinition
    {
        public InstanceDefinition(BriraLin.RAC.Core.DB.Component.Types.ComponentCategory type)
        {
            Type = type;
        }

        public BriraLin.RAC.Core.DB.Component.Types.ComponentCategory Type { get; private set; }
    }

    public class CalculatorValues
    {
        private readonly ModelInstance _instance;

        public CalculatorValues(ModelInstance instance)
        {
            _instance = instance;
        }

        public CalculatorValue this[string code]
        {
            get
            {
                var result = _instance.AnalysisStatus == null ? null : _instance.AnalysisStatus.GetResult(code);
                return new CalculatorValue(result == null ? null : result.Text ?? (object)result.Value);
            }
        }
    }

    public class CalculatorValue
    {
        public CalculatorValue(object defaultValue)
        {
            DefaultValue = defaultValue;
        }

        public object DefaultValue { get; private set; }
    }

    /// <summary>
    /// A name and value of an element parameter.
    /// </summary>
    public class AdditionalParameter
    {
        public object Name { get; set; }
        public object Value { get; set; }
    }

    public partial class ModelInstanceParameters
    {
        /// <summary>
        /// The parameters of the instance's element as names and values (their display text).
        /// </summary>
        public IList<AdditionalParameter> AdditionalParameters
        {
            get
            {
                var element = ParameterBusinessData == null ? null : ParameterBusinessData.Instance;
                if (element == null || element.Parameters == null)
                {
                    return new List<AdditionalParameter>();
                }
                return element.Parameters.Where(p => p != null && p.Definition != null)
                    .Select(p => new AdditionalParameter { Name = p.Definition.Name, Value = p.AsValueString() ?? p.AsString() ?? string.Empty })
                    .ToList();
            }
        }

        /// <summary>
        /// The structural role of a framing element: the value of its parameter of that name.
        /// </summary>
        public string FramingFunctionalRole
        {
            get
            {
                var parameter = AdditionalParameters.FirstOrDefault(p => Equals(p.Name, "FramingFunctionalRole"));
                return parameter == null ? null : parameter.Value.ToString();
            }
        }
    }
}
