/*
 * Four size rules for beams and slabs. Each one names its component types and measures one
 * component, either by its location curve or by its solid's box, in millimetres. It then compares
 * that measure with the item's limit. ComponentRuleChecker passes each placed component of those
 * types to CheckComponent and keeps every non-null message as one report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.ModelCheck.Impl.Checkers
{
    /// <summary>
    /// 梁最小跨度：梁的长度小于精度(mm)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.BeamMinSpan)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BeamMinSpanChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.Liang }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var curve = instance.LocationCurve;
            // The span is the location curve's length, converted from feet to millimetres. For
            // example, 10 ft gives 3048 mm, so with a limit of 4000 the message reads
            // 梁跨度3048mm小于4000mm.
            var span = curve == null ? 0.0 : this.Millimeters(curve.Length);
            // A beam without a location curve is not reported here, even though its span is set to
            // 0.
            return curve != null && span < accuracy ? string.Format("梁跨度{0:0}mm小于{1}mm", span, accuracy) : null;
        }
    }

    /// <summary>
    /// 梁最大跨度：梁的长度大于精度(mm)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.BeamMaxSpan)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BeamMaxSpanChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.Liang }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var curve = instance.LocationCurve;
            // Without a curve the span counts as 0, which never exceeds a limit of 0 or more.
            var span = curve == null ? 0.0 : this.Millimeters(curve.Length);
            return span > accuracy ? string.Format("梁跨度{0:0}mm大于{1}mm", span, accuracy) : null;
        }
    }

    /// <summary>
    /// 板最小宽度：板的水平尺寸中较小者小于精度(mm)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.MinSlabWidth)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MinSlabWidthChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.Ban, ComponentType.YuZhiBan }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var solid = instance.Solid;
            if (solid == null)
            {
                return null;
            }
            var box = solid.GetBoundingBox();
            // The width is the smaller horizontal side of the solid's box. A box of 4 ft by 10 ft
            // gives 1219.2 mm, which the message prints as 1219.
            var width = this.Millimeters(Math.Min(box.Max.X - box.Min.X, box.Max.Y - box.Min.Y));
            return width < accuracy ? string.Format("板宽{0:0}mm小于{1}mm", width, accuracy) : null;
        }
    }

    /// <summary>
    /// 板最小厚度：板的厚度小于精度(mm)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.MinSlabHeight)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MinSlabHeightChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.Ban, ComponentType.YuZhiBan }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var solid = instance.Solid;
            if (solid == null)
            {
                return null;
            }
            var box = solid.GetBoundingBox();
            // The thickness is the box's whole vertical extent, so any part of the slab that sits
            // higher or lower adds to it.
            var thickness = this.Millimeters(box.Max.Z - box.Min.Z);
            return thickness < accuracy ? string.Format("板厚{0:0}mm小于{1}mm", thickness, accuracy) : null;
        }
    }
}
