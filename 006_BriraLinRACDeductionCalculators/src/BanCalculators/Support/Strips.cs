using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>The names of the values the strip (条) deductions read.</summary>
    public static class ITHeight1
    {
        public static class PropertyCategory
        {
            public static class Height1
            {
                public const string Name = "Height1";
            }
        }
    }

    public static class GTTile
    {
        public static class PropertyCategory
        {
            public static class Thickness
            {
                public const string Name = "Thickness";
            }
        }
    }

    public static class QTExtDecoration
    {
        public static class PropertyCatogory
        {
            public static class Coefficient
            {
                public const string Name = "Coefficient";
            }
        }
    }

    /// <summary>The rounding of the amounts (three decimals).</summary>
    public class GlobalCoefficient
    {
        public static readonly GlobalCoefficient Instance = new GlobalCoefficient();

        public int Decimals
        {
            get { return 3; }
        }

        public double RoundOff(double value)
        {
            return Math.Round(value, Decimals, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>Tests on boxes given by their corners.</summary>
    public static class GeomUtil
    {
        /// <summary>Whether two boxes overlap (touching counts).</summary>
        public static bool IsBoundingBoxIntersectOP(XYZ min1, XYZ max1, XYZ min2, XYZ max2)
        {
            return min1.X <= max2.X && min2.X <= max1.X && min1.Y <= max2.Y && min2.Y <= max1.Y && min1.Z <= max2.Z && min2.Z <= max1.Z;
        }
    }

    public static class Assertions
    {
        /// <summary>Stops the calculation when the condition does not hold.</summary>
        public static void AssertTrue(this bool condition)
        {
            if (!condition)
            {
                throw new InvalidOperationException("The condition of the calculation does not hold.");
            }
        }

        /// <summary>Stops the calculation when the value is missing.</summary>
        public static void AssertNotNull(this object value)
        {
            if (value == null)
            {
                throw new InvalidOperationException("A value of the calculation is missing.");
            }
        }
    }

    public static class InstanceBoxes
    {
        /// <summary>The corners of the instance's element's box; false (both null) without a box.</summary>
        public static bool GetBoundingBox(this ModelInstance instance, out XYZ minPoint, out XYZ maxPoint)
        {
            var box = instance == null || instance.Instance == null ? null : instance.Instance.get_BoundingBox(null);
            minPoint = box == null ? null : box.Min;
            maxPoint = box == null ? null : box.Max;
            return box != null;
        }

        /// <summary>The components the selector chains to the instance, as T (those that are T).</summary>
        public static IEnumerable<T> GetChains<T>(this ModelInstance instance, IChainSelector selector) where T : class
        {
            return selector.Select(instance).OfType<T>();
        }
    }

    /// <summary>Picks the components chained to a component.</summary>
    public interface IChainSelector
    {
        IEnumerable<ModelInstance> Select(ModelInstance instance);
    }

    /// <summary>The floor finish laid on a component (the finishes of floors meeting it, highest first).</summary>
    public class CadaSkbdtglv : IChainSelector
    {
        public IEnumerable<ModelInstance> Select(ModelInstance instance)
        {
            return CurrentModel.GetIntersectComponents(instance).Where(c => c.ComponentType == ComponentType.DiMian)
                .OrderByDescending(c => c.BoundingBox == null ? double.MinValue : c.BoundingBox.ZMax);
        }
    }

    /// <summary>The strip (条) deductions: how much of a strip a component meeting it takes.</summary>
    public abstract class BaseTiaoCalculator
    {
        /// <summary>What of the overlap of the strip and a component is counted.</summary>
        public enum BWCalculateType
        {
            /// <summary>The component lies over the strip: the plan area of the overlap.</summary>
            NBW,
            /// <summary>The component stands beside or past the strip: the side area of the overlap.</summary>
            SBW
        }

        /// <summary>Adds to the result's area what the components take of the strip.</summary>
        public abstract void DedcutCompoent(ModelInstance strip, IList<ModelInstance> components, InterResult result, TQBWDeductParam parameter);
    }

    /// <summary>The way a strip's overlap is counted and the numbers it is counted with.</summary>
    public class TQBWDeductParam
    {
        public TQBWDeductParam(BaseTiaoCalculator.BWCalculateType type, BWCalculateTypeParam parameter)
        {
            Type = type;
            Parameter = parameter;
        }

        public BaseTiaoCalculator.BWCalculateType Type { get; private set; }

        public BWCalculateTypeParam Parameter { get; private set; }
    }

    /// <summary>The numbers an overlap is counted with: the area of one square foot in the result's unit (mm²).</summary>
    public class BWCalculateTypeParam
    {
        private BWCalculateTypeParam()
        {
        }

        public double AreaFactor
        {
            get { return 304.8 * 304.8; }
        }

        public static BWCalculateTypeParam Get()
        {
            return new BWCalculateTypeParam();
        }
    }

    /// <summary>The strip less the components meeting it: the overlap of their solids.</summary>
    public class IntersectTiaoCalculator : BaseTiaoCalculator
    {
        public override void DedcutCompoent(ModelInstance strip, IList<ModelInstance> components, InterResult result, TQBWDeductParam parameter)
        {
            var solid = strip == null ? null : strip.Solid;
            if (solid == null)
            {
                return;
            }
            foreach (var component in components.Where(c => c != null && c.Solid != null))
            {
                var overlap = MefContainer.Container.GetExportedValue<IBooleanOperationsUtils>().ExecuteBooleanOperation(solid, component.Solid, BooleanOperationsType.Intersect);
                if (overlap == null)
                {
                    continue;
                }
                var faces = overlap.Faces.Cast<IFace>().Where(f => f is IPlanarFace).Cast<IPlanarFace>();
                var counted = parameter.Type == BWCalculateType.NBW
                    ? faces.Where(f => f.Normal.Z > 0.999)
                    : faces.Where(f => Math.Abs(f.Normal.Z) < 0.001);
                result.Area += counted.Sum(f => f.Area) * parameter.Parameter.AreaFactor;
            }
        }
    }
}
