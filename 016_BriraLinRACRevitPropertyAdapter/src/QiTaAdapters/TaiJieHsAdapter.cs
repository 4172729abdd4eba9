/*
 * Maps an element exported under the "HS" key onto TranslateProperty by reading named family
 * parameters. Some are passed through as read, and others are converted with Toolkit helpers. One
 * thickness parameter feeds three fields: HsBacThickness, HsBaffleThickness and HsLstrutThickness.
 * The method does no geometry work and keeps no state.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "HS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieHsAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // HsBacHeight is the integer from TryConvertValueToInt plus 10, returned as text, so a
            // converted 50 becomes "60". The corner direction is trimmed and upper-cased, and
            // HsRBacType is upper-cased, but HsRType is passed through unchanged. Both cutting
            // angles and both offsets go through TryConvertValueToInt. HsOuterHeight, strut height
            // and strut radius stay as read.
            return new TranslateProperty
            {
                HsAngleWidth = f.GetParameters("插入角度宽度"),
                HsBacHeight = f.GetParameters("挡水板（内）曲线高度", p => (Toolkit.TryConvertValueToInt(p) + 10).ToString()),
                HsBacThickness = f.GetParameters("挡水板（内外侧）厚度", p => Toolkit.TryConvertValueToInt(p)),
                HsBaffleThickness = f.GetParameters("挡水板（内外侧）厚度", p => Toolkit.TryConvertValueToInt(p)),
                HsBbb = f.GetParameters("SD上板标识"),
                HsBottomBacRetreatLen = f.GetParameters("SD挡水板（办公方向）底部退回长度"),
                HsBottomRetreatLen = f.GetParameters("SD回水板（办公方向）底部退回长度"),
                HsLstrutThickness = f.GetParameters("挡水板（内外侧）厚度", p => Toolkit.TryConvertValueToInt(p)),
                HsNeiCornering = f.GetParameters("转角方向", p => p.ToString().Trim().ToUpper()),
                HsOuterHeight = f.GetParameters("回水板（内）曲线高度"),
                HsRBacType = f.GetParameters("SD挡水板（办公方向）底部退回类型",p=>p.ToString().ToUpper()),
                HsRType = f.GetParameters("SD回水板（办公方向）底部退回类型"),
                HsRundis = f.GetParameters("台面中心点到柜子前沿（加上支撑杆与台面连接处厚度）的间距", p => Toolkit.TryConvertValueToInt(p)),
                HsStrutHeight = f.GetParameters("支撑杆高度"),
                HsStrutRadius = f.GetParameters("支撑杆半径"),
                HsTopXcl = f.GetParameters("回水板切割角度", p => Toolkit.TryConvertValueToInt(p)),
                HsTopXcl2 = f.GetParameters("挡水板切割角度", p => Toolkit.TryConvertValueToInt(p)),
                HsWidthOffset = f.GetParameters("台面中心点到Basement工作台板顶部挡水板的偏移距离（Fabrication CADmep 分析线段绘制方向）", p => Toolkit.TryConvertValueToInt(p)),
                HsWidthOffset2 = f.GetParameters("台面中心点到Basement工作台板顶部回水板的偏移距离（Fabrication CADmep 分析线段绘制方向）", p => Toolkit.TryConvertValueToInt(p)),


            };
        }
        /// <summary>
        /// This parameterless constructor is what MEF calls to build the adapter.
        /// </summary>
        public TaiJieHsAdapter()
        { }
    }
}
