/*
 * Maps an element exported under the "N" key onto TranslateProperty with the same field layout as
 * the HS adapter. The only differences are the N prefix, the height offset, and several parameters
 * read from 上板 names instead of 回水板 names. One thickness parameter feeds NBacThickness,
 * NBaffleThickness and NLstrutThickness.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "N")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieNAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // NBacHeight adds 100, not the 10 used by HS, so a converted 50 becomes "150". The
            // outer height, bottom retreat length, retreat type, top cut angle and second offset
            // come from the 上板 parameters. NRType stays as read, while NRBacType is upper-cased
            // and the corner direction is trimmed and upper-cased.
            return new TranslateProperty
            {
                NAngleWidth = f.GetParameters("插入角度宽度"),
                NBacHeight = f.GetParameters("挡水板（内）曲线高度", p => (Toolkit.TryConvertValueToInt(p) + 100).ToString()),
                NBacThickness = f.GetParameters("挡水板（内外侧）厚度", p => Toolkit.TryConvertValueToInt(p)),
                NBaffleThickness = f.GetParameters("挡水板（内外侧）厚度", p => Toolkit.TryConvertValueToInt(p)),
                NBbb = f.GetParameters("SD上板标识"),
                NBottomBacRetreatLen = f.GetParameters("SD挡水板（办公方向）底部退回长度"),
                NBottomRetreatLen = f.GetParameters("SD上板（办公方向）底部退回长度"),
                NLstrutThickness = f.GetParameters("挡水板（内外侧）厚度", p => Toolkit.TryConvertValueToInt(p)),
                NNeiCornering = f.GetParameters("转角方向", p => p.ToString().Trim().ToUpper()),
                NOuterHeight = f.GetParameters("上板（内）曲线高度"),
                NRBacType = f.GetParameters("SD挡水板（办公方向）底部退回类型", p => p.ToString().ToUpper()),
                NRType = f.GetParameters("SD上板（办公方向）底部退回类型"),
                NRundis = f.GetParameters("台面中心点到柜子前沿（加上支撑杆与台面连接处厚度）的间距", p => Toolkit.TryConvertValueToInt(p)),
                NStrutHeight = f.GetParameters("支撑杆高度"),
                NStrutRadius = f.GetParameters("支撑杆半径"),
                NTopXcl = f.GetParameters("上板切割角度", p => Toolkit.TryConvertValueToInt(p)),
                NTopXcl2 = f.GetParameters("挡水板切割角度", p => Toolkit.TryConvertValueToInt(p)),
                NWidthOffset = f.GetParameters("台面中心点到Basement工作台板顶部挡水板的偏移距离（Fabrication CADmep 分析线段绘制方向）", p => Toolkit.TryConvertValueToInt(p)),
                NWidthOffset2 = f.GetParameters("台面中心点到Basement工作台板顶部上板的偏移距离（Fabrication CADmep 分析线段绘制方向）", p => Toolkit.TryConvertValueToInt(p)),
            };
        }
        public TaiJieNAdapter()
        { }
    }

}
