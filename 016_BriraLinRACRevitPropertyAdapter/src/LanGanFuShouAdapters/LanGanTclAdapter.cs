/*
 * Writes the step attributes of a LanGan element with the code TCL, using the same fields and
 * sources as the BCL adapter. COM_BS_* helpers supply scope, step count and remarks, and named
 * type properties supply name, riser height and tread width. It then returns SetPublicProperty's
 * TranslateProperty.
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
    /// The adapter is exported under ComponentType.LanGan with the code TCL, and NonShared gives
    /// each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "TCL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanTclAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // 统计范围
            String statistical_scope = COM_BS_TJFW(f);
            f.SetParameterValue(PileProperty.STATISTICAL_SCOPE, statistical_scope);
            // 台阶名称
            String stair_name = f.GetEleTypeProperty("台阶名称");
            f.SetParameterValue(PileProperty.STAIR_NAME, stair_name);
            // 级数
            String tread_number = COM_BS_ZLGD(f);
            // The step count stored under TREAD_NUMBER is the string COM_BS_ZLGD returns; nothing
            // here parses or checks it.
            f.SetParameterValue(PileProperty.TREAD_NUMBER, tread_number);
            // 台阶踢面高
            String kick_height = f.GetEleTypeProperty("台阶踢面高");
            f.SetParameterValue(PileProperty.KICK_HEIGHT, kick_height);
            // 台阶踏面宽
            String pedal_width = f.GetEleTypeProperty("台阶踏面宽");
            f.SetParameterValue(PileProperty.PEDAL_WIDTH, pedal_width);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);

            // Every specific key is written before this call.
            return base.SetPublicProperty(f);
        }
    }
}
