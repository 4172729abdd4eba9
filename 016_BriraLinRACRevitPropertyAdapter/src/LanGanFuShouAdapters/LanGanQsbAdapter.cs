/*
 * Fills the wall name, area, height, scope and remarks of a LanGan element with the code QSB. Each
 * value is read from a COM_BS_* helper or the wall-name type property and written to the element.
 * It finally returns SetPublicProperty's result.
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
    /// The adapter is exported under the code string QSB together with ComponentType.LanGan. It
    /// gets a new instance per import.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "QSB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanQsbAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // 统计范围
            String statistical_scope = COM_BS_TJFW(f);
            f.SetParameterValue(PileProperty.STATISTICAL_SCOPE, statistical_scope);
            // 墙身名称
            String wall_name = f.GetEleTypeProperty("墙身名称");
            f.SetParameterValue(PileProperty.WALL_NAME, wall_name);
            // 面积
            String area = COM_BS_QSBMJ(f);
            f.SetParameterValue(PileProperty.AREA, area);
            // 墙体高度
            String wall_height = COM_BS_ZLGD(f);
            // Wall height is taken from COM_BS_ZLGD, the same helper the other LanGan adapters use
            // for height.
            f.SetParameterValue(PileProperty.WALL_HEIGHT, wall_height);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);  

            return base.SetPublicProperty(f);
        }
    }
}
