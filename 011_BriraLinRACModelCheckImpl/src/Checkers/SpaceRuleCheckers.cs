/*
 * Rules on a component's bottom face. One rule reports rooms whose bottom face is larger than the
 * limit in square metres. The other, shared by balconies and bay windows, reports bottoms that are
 * not horizontal. Each subclass only names its component types. ComponentRuleChecker supplies the
 * limit and collects the messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ModelCheck.Impl.Checkers
{
    /// <summary>
    /// 房间最大净面积：房间的底面积大于精度(m²)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.MaxARBNetArea)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MaxNetAreaChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.FangJian }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var solid = instance.Solid;
            if (solid == null)
            {
                return null;
            }
            // The face from GetBottomFace has its area in square feet, converted here to square
            // metres. The message prints it with up to two decimals.
            var area = this.UnitUtils.ConvertFromInternalUnits(this.GetBottomFace(solid).Area, DisplayUnitType.DUT_SQUARE_METERS);
            return area > accuracy ? string.Format("净面积{0:0.##}m²大于{1}m²", area, accuracy) : null;
        }
    }

    /// <summary>
    /// 底面须水平：构件最大的面（底面）不是水平面时报告
    /// </summary>
    public abstract class FlatBottomChecker : ComponentRuleChecker
    {
        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var solid = instance.Solid;
            if (solid == null)
            {
                return null;
            }
            // A bottom face that is not planar fails the cast and is reported as not horizontal.
            var bottom = this.GetBottomFace(solid) as IPlanarFace;
            // Taking the absolute value of Z accepts a normal pointing either up or down. For
            // example, (0,0,-1) gives a difference of 0, so the face counts as horizontal. A tilt
            // that moves Z more than 1e-6 away from ±1 is reported.
            return bottom == null || Math.Abs(Math.Abs(bottom.Normal.Z) - 1.0) > 1e-6 ? "底面不水平" : null;
        }
    }

    /// <summary>
    /// 阳台底面须水平
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.BalconyFlatRequirement)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BalconyFlatChecker : FlatBottomChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.YangTai }; }
        }
    }

    /// <summary>
    /// 飘窗底面须水平
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.AlcoveFlatRequirement)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AlcoveFlatChecker : FlatBottomChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.PiaoChuang }; }
        }
    }
}
