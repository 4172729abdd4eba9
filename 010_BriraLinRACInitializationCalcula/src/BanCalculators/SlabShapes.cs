using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.InitializationCalculators.BanCalculators
{
    /// <summary>
    /// The properties an initialization hands a slab calculator (none is handed in this product):
    /// those to solve, each by name, and the family category of the slab.
    /// </summary>
    public class InitializationProps
    {
        private readonly Dictionary<string, PropertyPackage> _properties = new Dictionary<string, PropertyPackage>();

        public IEnumerable<PropertyPackage> PropertiesToSolve
        {
            get { return _properties.Values; }
        }

        public string FamilyCategory { get; set; }

        public PropertyPackage GetProp(string name)
        {
            PropertyPackage property;
            if (!_properties.TryGetValue(name, out property))
            {
                property = new PropertyPackage(name);
                _properties[name] = property;
            }
            return property;
        }
    }

    /// <summary>
    /// A property to solve and its value (of the kind the property holds).
    /// </summary>
    public class PropertyPackage
    {
        public PropertyPackage(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public dynamic Value { get; set; }
    }

    /// <summary>
    /// The names of the slab properties.
    /// </summary>
    public static class BanProps
    {
        public const string TotalNetVolume = "TotalNetVolume";
        public const string TotalNetSurfaceArea = "TotalNetSurfaceArea";
        public const string SlabThickness = "SlabThickness";
        public const string SlabGradient = "SlabGradient";
        public const string LayerProfileBoundary = "LayerProfileBoundary";
    }

    public static class ConcreteProps
    {
        public const string SpaceElementInstance = "SpaceElementInstance";
    }

    /// <summary>
    /// The slab's volume and formwork in its family's units (the model's: unchanged).
    /// </summary>
    public static class FamilyWrapper
    {
        public static double ConvertVolume(string property, string category, double volume)
        {
            return volume;
        }

        public static double ConvertFormwork(string property, string category, double area)
        {
            return area;
        }
    }

    /// <summary>
    /// A solid of a slab's shape.
    /// </summary>
    public class Solid
    {
        public Solid(ISolid value)
        {
            Value = value;
        }

        public ISolid Value { get; private set; }
    }

    /// <summary>
    /// A slab's profile as a solid, and the solid as an instance to make a shape from.
    /// </summary>
    public class GeometrySolid
    {
        public GeometrySolid(Solid solid)
        {
            Solid = solid;
        }

        public Solid Solid { get; private set; }

        public object ToInstance()
        {
            return Solid == null ? null : Solid.Value;
        }
    }

    /// <summary>
    /// A shape made in the document and its solid.
    /// </summary>
    public class DirectShape
    {
        public Solid Geometry { get; set; }
    }

    /// <summary>
    /// How a shape is made: by a height, or slanted along a path from a profile plane.
    /// </summary>
    public class CreateParamCore
    {
        public double Height { get; set; }
        public bool IsSlanted { get; set; }
        public Line ExtrusionPathCurve { get; set; }
        public SketchPlane PlaneOfProfile { get; set; }
    }

    /// <summary>
    /// A move by a vector.
    /// </summary>
    public class Transform
    {
        private Transform(XYZ origin)
        {
            Origin = origin;
        }

        public XYZ Origin { get; private set; }

        public static Transform CreateTranslation(XYZ vector)
        {
            return new Transform(vector);
        }
    }

    /// <summary>
    /// The plane a profile is drawn on: through a point, across a path.
    /// </summary>
    public class SketchPlane
    {
        public SketchPlane(XYZ origin, XYZ normal)
        {
            Origin = origin;
            Normal = normal;
        }

        public XYZ Origin { get; private set; }
        public XYZ Normal { get; private set; }
    }

    /// <summary>
    /// A bounded straight path.
    /// </summary>
    public class Line
    {
        private Line(XYZ start, XYZ end)
        {
            Start = start;
            End = end;
        }

        public XYZ Start { get; private set; }
        public XYZ End { get; private set; }

        public static Line CreateBound(XYZ start, XYZ end)
        {
            return new Line(start, end);
        }
    }

    /// <summary>
    /// The cantilever slabs' constants: the decimals of their values, and the width limit of a
    /// vertical cantilever slab's clamp (the project information item VM_KA_WIDTH; 0 without it).
    /// </summary>
    public static class PluginConstant
    {
        public const int DECIMAL_PLACE = 3;

        public static double VM_KA_WIDTH
        {
            get
            {
                var manager = BriraLin.Framework.MefContainer.Container.GetExportedValueOrDefault<BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager>();
                var model = manager == null ? null : manager.CurrentModel;
                var text = model == null || model.ProjInfoMgr == null ? null : model.ProjInfoMgr.GetProjectInfoText("VM_KA_WIDTH");
                double width;
                return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out width) ? width : 0.0;
            }
        }
    }

    /// <summary>
    /// The curves of a cantilever slab's centre line.
    /// </summary>
    public class CurveLoop : List<ICurve>
    {
        public CurveLoop(IEnumerable<ICurve> curves)
            : base(curves)
        {
        }
    }

    /// <summary>
    /// Properties of elements by name: CenterLine, the element's location line.
    /// </summary>
    public static class RvtUtils
    {
        public static object GetProperty(BriraLin.RAC.Core.Calculate.PropertyAdapter.Element element, string name)
        {
            var revitElement = element == null || element.Instance == null ? null : element.Instance.Instance;
            var location = revitElement == null ? null : revitElement.Location as ILocationCurve;
            if (name != "CenterLine" || location == null)
            {
                throw new InvalidOperationException("The element has no " + name + ".");
            }
            return new CurveLoop(new[] { location.Curve });
        }
    }

    /// <summary>
    /// The slab calculators' classification: the code and name of the component they compute, the
    /// values already in the cache (none: every property is solved), the engine's own evaluation (none
    /// for these properties), and the profile plane of a slanted slab.
    /// </summary>
    public partial class CalBanVcg
    {
        protected string ClassificationCode { get; set; }

        protected string ComponentName { get; set; }
    }

    public partial class CalBanSccg
    {
        protected string ClassificationCode { get; set; }

        protected string ComponentName { get; set; }
    }
}
