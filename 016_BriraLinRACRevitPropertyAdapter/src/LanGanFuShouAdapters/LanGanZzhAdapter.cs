/*
 * Registered for the LanGan code ZZH, it fills the same five brick-wall fields as the ZZB adapter,
 * from the same sources and in the same order. It then hands the element to the base class's
 * SetPublicProperty for the returned TranslateProperty.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    /// <summary>
    /// The export uses ComponentType.LanGan with the code ZZH, and creation is NonShared, so each
    /// import gets its own adapter.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "ZZH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanZzhAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // 统计范围
            String statistical_scope = COM_BS_TJFW(f);
            f.SetParameterValue(PileProperty.STATISTICAL_SCOPE, statistical_scope);
            // 砖墙名称
            String brick_wall_name = f.GetEleTypeProperty("砖墙名称");
            // The name comes straight from the element type by its literal parameter name, while
            // the other four fields use COM_BS_* helpers.
            f.SetParameterValue(PileProperty.BRICK_WALL_NAME, brick_wall_name);
            // 砖墙厚度
            String brick_wall_thickness = COM_BS_ENLQFHD(f);
            f.SetParameterValue(PileProperty.BRICK_WALL_THICKNESS, brick_wall_thickness);
            // 砖墙高度
            String brick_wall_height = COM_BS_ZLGD(f);
            f.SetParameterValue(PileProperty.BRICK_WALL_HEIGHT, brick_wall_height);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);

            // Each specific key is on the element before this call.
            return base.SetPublicProperty(f);
        }
    }
}
