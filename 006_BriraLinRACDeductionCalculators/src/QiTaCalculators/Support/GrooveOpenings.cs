using System;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Utility
{
    /// <summary>The names of the element parameters the groove deductions read.</summary>
    public static class Parameters
    {
        /// <summary>The height of an opening's sill.</summary>
        public const string OpeningPosZ = "底高度";

        /// <summary>The offset of an element's base from its level.</summary>
        public const string BaseOffset = "底部偏移";
    }

    public static class MathPlusUtility
    {
        /// <summary>Whether the first instance's box holds the second's (a tolerance of 1 mm).</summary>
        public static bool Contains(ModelInstance outer, ModelInstance inner)
        {
            var a = outer == null ? null : outer.BoundingBox;
            var b = inner == null ? null : inner.BoundingBox;
            const double tolerance = 1.0 / 304.8;
            return a != null && b != null
                && a.XMin - tolerance <= b.XMin && b.XMax <= a.XMax + tolerance
                && a.YMin - tolerance <= b.YMin && b.YMax <= a.YMax + tolerance
                && a.ZMin - tolerance <= b.ZMin && b.ZMax <= a.ZMax + tolerance;
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>Where an instance's box lies.</summary>
    public class GeometricProperties
    {
        public GeometricProperties(ModelInstance instance)
        {
            var box = instance.BoundingBox;
            CenterInnerBottom = box == null ? XYZ.Zero : new XYZ((box.XMin + box.XMax) / 2.0, (box.YMin + box.YMax) / 2.0, box.ZMin);
        }

        /// <summary>The centre of the bottom of the box (the origin without a box).</summary>
        public XYZ CenterInnerBottom { get; private set; }
    }

    public static class GrooveInstances
    {
        public static GeometricProperties GetGeometricProperties(this ModelInstance instance)
        {
            return new GeometricProperties(instance);
        }

        /// <summary>The element's parameter by name as a number (in the model's units), else the default.</summary>
        public static double GetDoubleParameter(this ModelInstance instance, string name, double defaultValue)
        {
            var parameter = instance.Instance == null ? null : instance.Instance.LookupParameter(name);
            return parameter == null || !parameter.HasValue || parameter.StorageType != StorageType.Double ? defaultValue : parameter.AsDouble();
        }

        /// <summary>The element's parameter by name as a number, else the default, rounded to the decimals.</summary>
        public static double GetDoubleParameter(this ModelInstance instance, string name, double defaultValue, int decimals)
        {
            return Math.Round(instance.GetDoubleParameter(name, defaultValue), decimals);
        }

        /// <summary>The kind (ModelComponent) the instance is of; 0 when it is of none.</summary>
        public static int GetModelId(this ModelInstance instance)
        {
            foreach (var kind in BriraLin.RAC.Core.DB.Component.Types.ModelComponents.KindsOf(instance.ComponentType))
            {
                return (int)kind;
            }
            return 0;
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>Whether the first component's box holds the second's.</summary>
        protected bool Contains(ModelInstance outer, ModelInstance inner)
        {
            return BriraLin.RAC.Utility.MathPlusUtility.Contains(outer, inner);
        }
    }
}
