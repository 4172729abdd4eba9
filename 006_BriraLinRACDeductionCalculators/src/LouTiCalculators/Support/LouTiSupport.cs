using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    /// <summary>The names of the values the stair deductions filter components by.</summary>
    public static class MyConnectSolutionConstance
    {
        public const string IsStandComponent = "IsStandComponent";
        public const string IsLayout = "IsLayout";
    }

    /// <summary>
    /// A component of the model as a geometry (a model instance of that kind; the model makes none,
    /// so a step cast to it has no geometry to compare and cuts no other step).
    /// </summary>
    public class Geometry : ModelInstance
    {
    }

    /// <summary>What a geometry query leaves out (its name and the components).</summary>
    public class LeaveOutHelper
    {
        public LeaveOutHelper(string name, object leftOut)
        {
            Name = name;
            LeftOut = leftOut;
        }

        public string Name { get; private set; }
        public object LeftOut { get; private set; }
    }

    /// <summary>The highest and lowest points of a geometry's box (null without a box).</summary>
    public static class GeometryMath
    {
        public static XYZ GetGeometryMaxZ(Geometry geometry, LeaveOutHelper leaveOut)
        {
            var box = geometry == null ? null : geometry.BoundingBox;
            return box == null ? null : new XYZ(box.XMax, box.YMax, box.ZMax);
        }

        public static XYZ GetGeometryMinZ(Geometry geometry)
        {
            var box = geometry == null ? null : geometry.BoundingBox;
            return box == null ? null : new XYZ(box.XMin, box.YMin, box.ZMin);
        }
    }
}

namespace BriraLin.RAC.CalculateBase.PropertyAdapter
{
    /// <summary>Positions of components.</summary>
    public static class ComponentExtension
    {
        /// <summary>The component's offset along Z (its ZPosition value, 0 without it).</summary>
        public static double ZPosition(ModelInstance component)
        {
            return component == null ? 0.0 : component.GetNamedNumber("ZPosition");
        }
    }
}
