/*
 * Builds one row per wall for the JT component under key XTZMJF after overwriting the rule item's
 * quantity method, design type and init state. Each row's area is core thickness times the outside
 * or inside face area, chosen by COMPONENT_TYPE1 and stored without rounding. The material stored
 * depends on the quantity method. The row also carries heights, type name, remark and door and
 * window sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using PropertyAdapter = BriraLin.RAC.Core.Calculate.PropertyAdapter;
using Vector = BriraLin.RAC.Core.DB.Vector;
using WCoord = BriraLin.RAC.Core.Calculate.WCoord;
using Enum = BriraLin.RAC.Core.DB.Enum;
using ComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using ProjectDataEntity = BriraLin.RAC.Core.DB.ProjectDataEntity;
using ConfigEntity = BriraLin.RAC.Core.ConfigEntity;
using WallEle = BriraLin.RAC.Core.DB.Ext.WallEle;
using BIMRoom = BriraLin.RAC.Core.DB.Ext.BIMRoom;
using BIMFloor = BriraLin.RAC.Core.DB.Ext.BIMFloor;
using ComponentDatabase = BIMTraceModel.ComponentDatabase;

namespace BriraLin.RAC.ParameterCalculators.BanCalculators
{
    /// <summary>
    /// 小钢模计算组制模板
    /// </summary>
    [PropertyAdapter.ComponentExport(typeof(PropertyAdapter.IParameterCalculator), ComponentType.JT, "XTZMJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanXtzmjf : BaseBanParameterCalculator, PropertyAdapter.IParameterCalculator
{


        /// <summary>
        /// 主计算类
        /// </summary>
        /// <param name="f"></param>
        /// <param name="i"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool Calculate(ProjectDataEntity.ProjectParameterRuleItem f, InterResult i, PropertyAdapter.CalculatorOptions o)
        {
            #region  设计前规则赋初值
            // Written into the caller's rule item before the loop, so the change holds even for an
            // empty wall list or a later throw.
            f.QUANTITYMETHOD = (int)Enum.QuantityMethod.MJJBQD;

            f.DESIGN_TYPE = (int)Enum.DesignType.SJQ;

            f.RULEITEM_INITSTATE = Enum.RuleItemInitState.SJQ;

            #endregion


            #region 获取找打的板墙上该工艺的相关值
            // Any earlier LengthList is replaced, not appended to.
            i.LengthList = new List<Length>();

            foreach (var ele in i.StList_StWall)
            {

                Length cs = new Length();

                cs.length = 0;
 
                // If QUANTITYMETHOD is neither ZZ nor ZZHJ, the whole profile material is kept.
                // For those two methods, only ElementUsage.ElementUsageCategory is kept, or null
                // when ElementUsage is null.
                if (f.QUANTITYMETHOD != (int)Enum.QuantityMethod.ZZ && f.QUANTITYMETHOD != (int)Enum.QuantityMethod.ZZHJ)
                    cs.cl = ele.Structure_Profile_Material;
                else
                    cs.cl = ele.Structure_Profile_Material.ElementUsage == null ? null : ele.Structure_Profile_Material.ElementUsage.ElementUsageCategory;


                // Example: width 0.20 with inner and outer offsets of 0.01 each gives 0.18; with
                // no WallCalibrate the full 0.20 is used.
                double innerWidth = ele.INF_Width - (ele.WallCalibrate == null ? 0 : ele.WallCalibrate.InnerOffset + ele.WallCalibrate.OuterOffset); //墙体厚度减去墙面层总厚度（从墙厚中获得）


                // BQM selects the outside face area and NQM the inside. Any other type throws with
                // JT, XTZMJF and the received value, and rows for earlier walls stay in the list.
                // Unrounded example: 0.18 × 10.35 = 1.863.
                switch (f.COMPONENT_TYPE1)
                {
                    case (int)ComponentType.BQM: cs.area = innerWidth * ele.INF_Area_Outside; break;
                    case (int)ComponentType.NQM: cs.area = innerWidth * ele.INF_Area_Inside;  break;
                    default:
                        //这是一个类别错误
                        throw new ApplicationException(string.Format(Resources.CantBeRecognized, ComponentType.JT.GetEnumDisplayName(),
                            BanComponentType.XTZMJF, f.COMPONENT_TYPE1));
                }



                cs.bottom = ele.INF_Height_BOF;


                cs.top = ele.INF_Height_TOP;

                cs.unit = 3;


                cs.ct = ele.Type_Name_DataBase;

                cs.remark = ele.Remark;
                #region 获取合并数据
            
                // Doors use INF_Width and INF_Height, windows use INF_Window_Width and
                // INF_Window_Height. Doors always come before windows, and other opening types are
                // dropped.
                cs.wvList = ele.StWallVoid.Where(slist => slist.StWallVoidType == Enum.StWallVoidType.Door)
                     .Select(slist => new WVoidPZ
                     {
                         width = slist.INF_Width,
                         height = slist.INF_Height
                     }).Concat(from slist in ele.StWallVoid
                               where slist.StWallVoidType == Enum.StWallVoidType.Window
                               select new WVoidPZ
                               {
                                   width = slist.INF_Window_Width,
                                   height = slist.INF_Window_Height
                               }).ToList();


                #endregion


                i.LengthList.Add(cs);
            }
            #endregion


            // Returns true whenever no exception occurs.
            return true;
        }
}


}
