/*
 * Copies the fence-door attributes of a LanGan element with the code BMC onto the element under
 * PileProperty keys. Each value is read from an inherited COM_BS_* helper or a named type
 * property. It then returns what SetPublicProperty gives, which is called after all the writes.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "BMC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanBmcAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // 统计范围
            String statistical_scope = COM_BS_TJFW(f);
            f.SetParameterValue(PileProperty.STATISTICAL_SCOPE, statistical_scope);
            // 栅栏门名称
            String fence_door_name = f.GetEleTypeProperty("栅栏门名称");
            // The name is read from the element type by the literal name in quotes rather than
            // through a helper.
            f.SetParameterValue(PileProperty.FENCE_DOOR_NAME, fence_door_name);
            // 栅栏门高度
            String fence_door_height = COM_BS_ZLGD(f);
            f.SetParameterValue(PileProperty.FENCE_DOOR_HEIGHT, fence_door_height);
            // 栅栏门宽度
            String fence_door_width = f.GetEleTypeProperty("栅栏门宽度");
            f.SetParameterValue(PileProperty.FENCE_DOOR_WIDTH, fence_door_width);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);

            return base.SetPublicProperty(f);
        }
    }
}
