/*
 * Writes the wall attributes of a LanGan element with the code PMXZ. Scope, area, height and
 * remarks come from inherited COM_BS_* helpers, and the wall name comes from a type property. Each
 * is stored under a PileProperty key before SetPublicProperty builds the returned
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.LanGan, "PMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LanGanPmxzAdapter : LanGanFuShouCommonAdapters, IRevitPropertyAdapter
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
            // Area comes from COM_BS_QSBMJ. The PMXZ, QSB and QSH adapters all fill the same four
            // wall keys from the same helpers.
            f.SetParameterValue(PileProperty.AREA, area);
            // 墙体高度
            String wall_height = COM_BS_ZLGD(f);
            f.SetParameterValue(PileProperty.WALL_HEIGHT, wall_height);
            // 备注
            String remarks = COM_BS_BZ(f);
            f.SetParameterValue(PileProperty.REMARKS, remarks);  

            return base.SetPublicProperty(f);
        }
    }
}
