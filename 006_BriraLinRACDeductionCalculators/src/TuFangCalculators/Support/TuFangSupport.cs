using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Quantity;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.TuFangCalculators
{
    /// <summary>An area, in mm².</summary>
    public class Area : IQuantity
    {
        public Area(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }

    /// <summary>A volume, in mm³.</summary>
    public class Volume : IQuantity
    {
        public Volume(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }

    /// <summary>
    /// The names the earthwork deductions record their overlaps under.
    /// </summary>
    public static class PropNames
    {
        public const string QDJKV = "QDJKV";
        public const string DJKJ = "DJKJ";
        public const string DKTJ = "DKTJ";
        public const string KJDJ = "KJDJ";
        public const string KJFBE = "KJFBE";
        public const string KJJJ = "KJJJ";
        public const string KJTJ = "KJTJ";
        public const string KJTJV = "KJTJV";
    }

    /// <summary>
    /// The components related to a component in the model.
    /// </summary>
    public static class DBHelper
    {
        /// <summary>The components of the type that meet the component.</summary>
        public static IList<ModelInstance> GetRelCompsByCurComp2Other(ModelInstance component, ComponentType type)
        {
            return CurrentModel.GetIntersectComponents(component).Where(c => c.ComponentType == type).ToList();
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    using BriraLin.RAC.DeductionCalculators.TuFangCalculators;

    /// <summary>
    /// The overlaps of earthwork components (pits, trenches) with the components in them.
    /// </summary>
    public abstract partial class AbstractInstanceCalculator
    {
        /// <summary>
        /// The plan area where the two components overlap (the upward faces of their common solid),
        /// in mm²; null when they do not overlap.
        /// </summary>
        protected Area CalcIntersectArea(ModelInstance first, ModelInstance second)
        {
            var common = GetDeductSolid(first, second);
            if (common == null || common.Volume <= 0.0 || common.Faces == null)
            {
                return null;
            }
            var area = common.Faces.Cast<IFace>().Where(f =>
            {
                var n = FaceUtils.GetFaceCenterPointNormal(f);
                return n != null && n.Z > 1.0 - GeometryUtils.AngleTolerance;
            }).Sum(f => f.Area);
            return new Area(area * GeometryUtils.Feet2MilliMeter * GeometryUtils.Feet2MilliMeter);
        }

        /// <summary>The overlap area of a pit with a raft (as CalcIntersectArea).</summary>
        protected Area CalcIntersectAreaFBE(ModelInstance first, ModelInstance second)
        {
            return CalcIntersectArea(first, second);
        }

        /// <summary>The volume the two components share, in mm³; null when they do not overlap.</summary>
        protected Volume CalcIntersectVolume(ModelInstance first, ModelInstance second)
        {
            var volume = GetDeductVolume(first, second);
            return volume > 0.0 ? new Volume(volume) : null;
        }

        /// <summary>The volume a pit shares with a large pit (as CalcIntersectVolume).</summary>
        protected Volume CalcIntersectVolumeDKKJ2(ModelInstance first, ModelInstance second)
        {
            return CalcIntersectVolume(first, second);
        }

        /// <summary>The volume a trench shares with another component (as CalcIntersectVolume).</summary>
        protected Volume CalcIntersectVolumeKengCaoHK(ModelInstance first, ModelInstance second)
        {
            return CalcIntersectVolume(first, second);
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyCalculate
{
    /// <summary>
    /// Reads the pit totals stored on a component (its named values).
    /// </summary>
    public class QXProperty
    {
        private static readonly QXProperty Reader = new QXProperty();

        public static QXProperty Instance()
        {
            return Reader;
        }

        /// <summary>The total of the cut-side overlaps.</summary>
        public PropertyNumber get_CWKZJHJ(ModelInstance component)
        {
            return Read(component, "CWKZJHJ");
        }

        /// <summary>The total of the overlaps with structures.</summary>
        public PropertyNumber get_GTHKZJHJ(ModelInstance component)
        {
            return Read(component, "GTHKZJHJ");
        }

        /// <summary>The total of the overlaps with neighbouring structures.</summary>
        public PropertyNumber get_LJGTHKZJHJ(ModelInstance component)
        {
            return Read(component, "LJGTHKZJHJ");
        }

        private static PropertyNumber Read(ModelInstance component, string name)
        {
            return new PropertyNumber(component == null ? 0.0 : component.GetNamedNumber(name));
        }
    }

    /// <summary>A numeric property value.</summary>
    public class PropertyNumber
    {
        public PropertyNumber(double value)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}

namespace BriraLin.RAC.Core.DB.AttrName
{
    /// <summary>The names of the quantities a component keeps.</summary>
    public static class BIMRACSys
    {
        public const string VolumeKeyName = "Volume";
    }

    /// <summary>The names of a component's attributes.</summary>
    public static class ComponentAttrName
    {
        public const string VOLUME2 = "VOLUME2";
    }
}
