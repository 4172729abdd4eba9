using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming
{
    /// <summary>
    /// The unit system a framing member's quantities are given in.
    /// </summary>
    public enum DisplayUnitSystem
    {
        Metric,
        Feet,
    }

    /// <summary>
    /// A point of a framing contour.
    /// </summary>
    public class vertex
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>
    /// A point of a framing centre line.
    /// </summary>
    public class Triple
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>
    /// A closed polyline of a framing contour.
    /// </summary>
    public class PolylineDefinition
    {
        public vertex[] Vertices { get; set; }
    }

    /// <summary>
    /// A contour of a framing member and its polylines placed in the model.
    /// </summary>
    public class ContourDefinition
    {
        public IList<PolylineDefinition> TransformedGeometry { get; set; }
    }

    /// <summary>
    /// A component given as a framing member's geometry (a framing model's element, not an element
    /// of the Revit model): its contours, its section width and the units of its quantities.
    /// </summary>
    public class FramingGenericGeometry : ModelInstance
    {
        private readonly List<ContourDefinition> _contours = new List<ContourDefinition>();

        public IList<ContourDefinition> Contours
        {
            get { return _contours; }
        }

        public DisplayUnitSystem PropertiesInUnits { get; set; }

        public double SectionWidth { get; set; }

        /// <summary>
        /// The section width; failed when it has none.
        /// </summary>
        public double Width(out bool failed)
        {
            failed = SectionWidth <= 0.0;
            return SectionWidth;
        }
    }

    /// <summary>
    /// A structural framing member; its framing geometry is itself.
    /// </summary>
    public class ElementFraming : FramingGenericGeometry
    {
        /// <summary>
        /// The roles of the members that carry a frame (the others are secondary).
        /// </summary>
        public static readonly IEnumerable<string> primaryMemberEnum = new[] { "Girder", "Beam", "Joist", "Purlin" };

        public FramingGenericGeometry FramingGenericGeometry
        {
            get { return this; }
        }
    }

    /// <summary>
    /// A thickness of a beam and its slope (degrees).
    /// </summary>
    public class BeamThickness
    {
        public double Slope { get; set; }
    }

    /// <summary>
    /// A centre line of a beam.
    /// </summary>
    public class BeamCenterline
    {
        public IList<Triple> Centerline { get; set; }
    }

    public class BeamGeometricalData
    {
        public IList<BeamThickness> Thickness { get; set; }

        public IList<BeamCenterline> CenterlineStandard { get; set; }
    }

    /// <summary>
    /// A beam of a framing model.
    /// </summary>
    public class ElementBeam : ElementFraming
    {
        public BeamGeometricalData BeamGeometricalData { get; set; }
    }

    /// <summary>
    /// A framing assembly: its member elements, the kind of stud it is and its units.
    /// </summary>
    public class ElementInstance : ModelInstance
    {
        private readonly List<ModelInstance> _elements = new List<ModelInstance>();

        public IList<ModelInstance> Elements
        {
            get { return _elements; }
        }

        public string StudType { get; set; }

        public DisplayUnitSystem PropertiesInUnits { get; set; }
    }
}

namespace BriraLin.RAC.Geometry.MathOperation
{
    using BriraLin.RAC.Geometry.Calculate.DB.Component.Elements.Steel.StructuralFraming;

    /// <summary>
    /// Number helpers of the framing calculators.
    /// </summary>
    public static class DoubleHelpers
    {
        private const double Tolerance = 1e-9;

        public static bool EqualTo(double left, double right)
        {
            return System.Math.Abs(left - right) < Tolerance;
        }

        /// <summary>
        /// The distance between two points of a contour.
        /// </summary>
        public static double IndicateRawLength(vertex start, vertex end)
        {
            var x = end.X - start.X;
            var y = end.Y - start.Y;
            var z = end.Z - start.Z;
            return System.Math.Sqrt(x * x + y * y + z * z);
        }

        public static double ToCentimeterFromFeet(double feet)
        {
            return feet * 30.48;
        }
    }
}
