/*
 * Wall rules on area and height. Both use the wall's solid box and apply to ordinary and
 * civil-defence walls. The area rule multiplies the location line's length by the box height. The
 * height rule compares the box bottom with the wall's own storey level, and the box top with the
 * next storey level up. The levels are found by matching project layers to document levels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ModelCheck.Impl.Checkers
{
    /// <summary>
    /// 墙面积：墙的立面面积（长度×高度）小于精度(m²)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.WallArea)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WallAreaChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.Qiang, ComponentType.RenFangQiang }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var curve = instance.LocationCurve;
            var solid = instance.Solid;
            if (curve == null || solid == null)
            {
                return null;
            }
            var box = solid.GetBoundingBox();
            // Length times box height gives square feet, which are converted to square metres. For
            // example, 10 ft × 3 ft = 30 ft², about 2.787 m².
            var area = this.UnitUtils.ConvertFromInternalUnits(curve.Length * (box.Max.Z - box.Min.Z), DisplayUnitType.DUT_SQUARE_METERS);
            return area < accuracy ? string.Format("墙面积{0:0.###}m²小于{1}m²", area, accuracy) : null;
        }
    }

    /// <summary>
    /// 墙高：墙底不在所属楼层的标高上，或墙顶高出上一楼层的标高，相差大于精度(mm)时报告
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.WallHeight)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WallHeightChecker : ComponentRuleChecker
    {
        protected override IList<ComponentType> CheckedTypes
        {
            get { return new[] { ComponentType.Qiang, ComponentType.RenFangQiang }; }
        }

        protected override string CheckComponent(ModelInstance instance, double accuracy)
        {
            var solid = instance.Solid;
            var layer = this.RevitModelManager.ActiveRevitModel.ProjLayerMgr.GetLayer(instance.ComponentDefine.LayerId);
            if (solid == null || layer == null)
            {
                return null;
            }
            // The storeys of the project as the levels they stand on, lowest first.
            var levels = instance.Document.GetAllElements().OfType<ILevel>().ToList();
            // Each project layer is matched to the level whose integer id, written as text, equals
            // the layer's RvtId. Layers with no match are dropped, and the rest are sorted by
            // elevation.
            var storeys = this.RevitModelManager.ActiveRevitModel.ProjLayerMgr.Layers
                .Select(l => levels.FirstOrDefault(level => level.Id.IntegerValue.ToString() == l.RvtId))
                .Where(level => level != null).OrderBy(level => level.Elevation).ToList();
            var storey = levels.FirstOrDefault(level => level.Id.IntegerValue.ToString() == layer.RvtId);
            if (storey == null)
            {
                return null;
            }
            var box = solid.GetBoundingBox();
            // The sign is kept, so the message shows whether the wall starts above or below its
            // level. The limit is compared with the absolute difference.
            var bottom = this.Millimeters(box.Min.Z - storey.Elevation);
            if (Math.Abs(bottom) > accuracy)
            {
                // The bottom is checked first. A wall wrong at both ends reports only its bottom.
                return string.Format("墙底与楼层{0}的标高相差{1:0}mm", layer.Name, bottom);
            }
            // The first storey above the wall's own storey in the sorted list is the level its top
            // should not pass.
            var next = storeys.FirstOrDefault(level => level.Elevation > storey.Elevation);
            // The top storey has no level above it, so its walls get an excess of 0 and are not
            // reported. Only a top above the next level counts; a top below it is never reported.
            var above = next == null ? 0.0 : this.Millimeters(box.Max.Z - next.Elevation);
            return above > accuracy ? string.Format("墙顶高出楼层{0}{1:0}mm", layer.Name, above) : null;
        }
    }
}
