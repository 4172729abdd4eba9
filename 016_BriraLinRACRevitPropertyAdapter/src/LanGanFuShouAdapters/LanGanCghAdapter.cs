/*
 * Registered for the LanGan code CGH, it writes the same five fence fields as the CGB adapter, in
 * the same order and from the same sources. COM_BS_* helpers supply scope, height and remarks, and
 * type properties named in quotes supply name and laid length.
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
    /// NonShared makes MEF build a fresh adapter for each import instead of sharing one.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "CGH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanCghAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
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
            f.SetParameterValue(PileProperty.FENCE_HEIGHT, fence_height);
            // 铺设长度
            String laid_length = f.GetEleTypeProperty("铺设长度");
            f.SetParameterValue(PileProperty.LAID_LENGTH, laid_length);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);
            // The base call comes only after REMARKS is set, so the element already holds all five
            // fields.
            return base.SetPublicProperty(f);
        }
    }
}
