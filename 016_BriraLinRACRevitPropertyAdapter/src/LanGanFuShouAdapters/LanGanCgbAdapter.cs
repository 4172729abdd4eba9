/*
 * Fills the fence attributes of a LanGan element with the code CGB. Scope, height and remarks come
 * from inherited COM_BS_* helpers, and name and laid length come from named type properties. Each
 * value is written under a PileProperty key right after it is read, and SetPublicProperty supplies
 * the result.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.RevitPropertyAdapter.LanGanFuShouAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "CGB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCgbAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // 统计范围
            String statistical_scope = COM_BS_TJFW(f);
            f.SetParameterValue(PileProperty.STATISTICAL_SCOPE, statistical_scope);
            // 栅栏名称
            String fence_name = f.GetEleTypeProperty("栅栏名称");
            f.SetParameterValue(PileProperty.FENCE_NAME, fence_name);
            // 栅栏高度
            String fence_height = COM_BS_ZLGD(f);
            // Height uses COM_BS_ZLGD, the helper the other LanGan adapters use for their height
            // or count field.
            f.SetParameterValue(PileProperty.FENCE_HEIGHT, fence_height);
            // 铺设长度
            String laid_length = f.GetEleTypeProperty("铺设长度");
            f.SetParameterValue(PileProperty.LAID_LENGTH, laid_length);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);

            return base.SetPublicProperty(f);
        }
    }
}
