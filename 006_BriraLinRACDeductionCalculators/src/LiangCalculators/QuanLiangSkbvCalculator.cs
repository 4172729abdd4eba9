/*
 * Defines deduction calculators for the QuanLiang component type, each exported under its own code
 * string with NonShared creation, so every import gets a fresh instance. Most derive from
 * LiangDeductionCalculator and override DedcutCompoent to turn the inherited Calculate result into
 * deducted quantities on the shared InterResult. The volume goes to VolumeZero, area is that
 * volume divided by THINCNESS, and span is area divided by HEIGHT. Two calculators override
 * GetDeductComponents to narrow the cached component models, one by a ray-parity test against the
 * host's bottom face and one by component type. Classes with empty bodies take all behaviour from
 * their base class.
 */
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Shape;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// 水卡扣量计算器——扣墙
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKBV")]
    public class QuanLiangSkbvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
    }

    /// <summary>
    /// Unlike the similar calculators below, this one moves the whole result into the deducted
    /// fields and then clears the original quantities.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKXBV")]
    public class QuanLiangSkxbvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // If nothing of the original volume is left, there is nothing to deduct and o is not
            // touched.
            if (o.VolumeOriginal <= 0)
                return;
            var result = Calculate(i);

            // Example: a volume of 0.6 with THINCNESS 0.2 gives an area of 3, and with HEIGHT 0.5
            // a span of 6.
            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;

            // The originals are zeroed only after the deducted values are derived, because those
            // values come from Calculate and o's THINCNESS and HEIGHT, not from the originals.
            o.VolumeOriginal = 0;
            o.AreaOriginal = 0;
            o.SpanOriginal = 0;
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKWTQV")]
    public class QuanLiangSkwtqvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Keeps only cached models whose Component passes IsInside. The models themselves are cast
        /// to ModelInstance and returned in a new list.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return CacheManager.GetComponentModels()
                .Where(t => t.Component != null && IsInside(t.Component))
                    .Cast<ModelInstance>().ToList();
        }

        /// <summary>
        /// Uses an even-odd ray test: the number of hits on the host's bottom face along the
        /// instance's facing direction decides inside or outside.
        /// </summary>
        private bool IsInside(ModelInstance i)
        {
            // Elements that are not family instances, or have no host, can never count as inside.
            if (!(i.Element is IFamilyInstance))
                return false;
            var f = i.Element as IFamilyInstance;
            if (f.Host == null)
                return false;

            // The facing vector is scaled by 10000 so the test segment reaches well past the
            // host's bottom face.
            var outer = f.FacingOrientation.AsVector3D() * 10000;
            var p = ((ILocationPoint)f.Location).Point;
            // The start point is moved one unit down in Z from the instance's location point
            // before the test.
            p = new XYZ(p.X, p.Y, p.Z - 1);

            // An odd number of intersections is taken as inside. An even count, including zero, is
            // taken as outside.
            return GeometryUtil.GeometryHelper
                .GetIntersections(f.Host.PartialGeometry().GetBottomFace(), p, outer, false).Count % 2 == 1;
        }

        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // This variant checks AreaOriginal rather than VolumeOriginal before deducting.
            if (o.AreaOriginal <= 0)
                return;
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            // Span divides by the fixed 0.06, not by HEIGHT. Example: an AreaZero of 3 gives a
            // SpanZero of 50.
            o.SpanZero = o.AreaZero / 0.06;
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKTLV")]
    public class QuanLiangSktlvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Only the deducted fields are written. VolumeOriginal, AreaOriginal and SpanOriginal
            // keep their values.
            if (o.VolumeOriginal <= 0)
                return;
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKTQLV")]
    public class QuanLiangSktqlvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (o.VolumeOriginal <= 0)
                return;
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKTGLV")]
    public class QuanLiangSktglvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (o.VolumeOriginal <= 0)
                return;
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKTLBV")]
    public class QuanLiangSktlbvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (o.VolumeOriginal <= 0)
                return;
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;
        }
    }

    /// <summary>
    /// Adds nothing to BaseDeductionCalculator. It exists so the code string is registered for this
    /// component type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKGZV")]
    public class QuanLiangSkgzvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKBTCB")]
    public class QuanLiangSkbtcbCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 获取此构件需要扣掉的构件列表
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <returns>此算量选项扩展算量引擎的计算结果</returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Only cached models whose component type, resolved through GetType(this), is
            // RETAINING_WALL are offered for deduction.
            return CacheManager.GetComponentModels()
                .Where(t => t.Component != null && t.Component.GetType(this) == ComponentType.RETAINING_WALL)
                .Cast<ModelInstance>().ToList();
        }

        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = i.Component;
            var model = i.Component.Model;
            // The host is read from the model's HOST value. When none is stored, an empty
            // ModelInstance is used as the default.
            var host = model.GetValue<ModelInstance>("HOST", new ModelInstance());

            // The intersection solid of the component and its host is the part that gets deducted.
            var tool = model.ElementUtilsCreateSolidSolid(component, host, BooleanOperationsType.Intersect);

            var volume = GetVolume(GetGeometryElement(tool));
            var length = GetLength(tool);

            o.VolumeZero = volume;
            // THINCNESS is derived here rather than read from o. Example: an intersection volume
            // of 0.4 over a length of 2 gives 0.2, so AreaZero comes back as 0.4 / 0.2 = 2.
            o.THINCNESS = volume / length;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;

            // The original quantities are reduced only when some original volume remains. Example:
            // an original of 1.0 minus 0.4 leaves 0.6, and with THINCNESS 0.2 that gives an
            // AreaOriginal of 3.
            if (o.VolumeOriginal > 0)
            {
                o.VolumeOriginal -= volume;
                o.AreaOriginal = o.VolumeOriginal / o.THINCNESS;
                o.SpanOriginal = o.AreaOriginal / o.HEIGHT;
            }
        }
    }

    /// <summary>
    /// Like the other empty classes, this one takes all of its behaviour from
    /// BaseDeductionCalculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKLTV")]
    public class QuanLiangSkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKTSXV")]
    public class QuanLiangSktsxvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (o.VolumeOriginal <= 0)
                return;
            // Same steps as the other LiangDeductionCalculator subclasses. The inherited Calculate
            // result supplies only the volume, and o's THINCNESS and HEIGHT supply the divisors.
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;
        }
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKAZV")]
    public class QuanLiangSkazvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKCGLV")]
    public class QuanLiangSkcglvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 扣减此构件中的某个构件的算量
        /// </summary>
        /// <param name="i">扩展算量引擎的计算参数</param>
        /// <param name="o">扩展算量引擎的计算结果</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The body matches the SKTLV calculator. If VolumeOriginal is zero or negative, o is
            // left exactly as it was passed in.
            if (o.VolumeOriginal <= 0)
                return;
            var result = Calculate(i);

            o.VolumeZero = result.Volume;
            o.AreaZero = o.VolumeZero / o.THINCNESS;
            o.SpanZero = o.AreaZero / o.HEIGHT;
        }
    }
}
