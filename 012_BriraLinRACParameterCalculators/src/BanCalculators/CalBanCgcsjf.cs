/*
 * Builds one row per wall for the JT component under key CGCSJF. It first overwrites three fields
 * of the rule item. Each row's area is the wall's core thickness times the outside or inside face
 * area, picked by COMPONENT_TYPE1 and rounded to three decimals. The row also carries heights,
 * type name, remark and the wall's door and window sizes.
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
    /// 构造柱模板
    /// </summary>
  [PropertyAdapter.ComponentExport(typeof(PropertyAdapter.IParameterCalculator), ComponentType.JT, "CGCSJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanCgcsjf : BaseBanParameterCalculator, PropertyAdapter.IParameterCalculator
{

        #region ICalculate成员

        /// <summary>
        /// 主要计算类
        /// </summary>
        /// <param name="f"></param>
        /// <param name="i"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool Calculate(ProjectDataEntity.ProjectParameterRuleItem f, InterResult i, PropertyAdapter.CalculatorOptions o)
        {
            #region  设计前规则赋初值
            // These assignments change the caller's rule item before any wall is read, so they
            // stay in place even when the wall list is empty or a later wall throws.
            f.QUANTITYMETHOD = (int)Enum.QuantityMethod.MJJBQD;

            f.DESIGN_TYPE = (int)Enum.DesignType.SJQ;

            f.RULEITEM_INITSTATE = Enum.RuleItemInitState.SJQ;

            #endregion

            #region 获取找打的板墙上该工艺的相关值
            // Replaces any earlier list on this InterResult, so rows left by a previous calculator
            // are dropped.
            i.LengthList = new List<Length>();

            foreach (var ele in i.StList_StWall)
            {

                Length cs = new Length();

                cs.length = 0;

                cs.cl = ele.Structure_Profile_Material;


               
                // Example: INF_Width 0.24 with offsets 0.02 and 0.03 gives 0.19; a wall without
                // WallCalibrate keeps the full 0.24.
                double innerWidth = ele.INF_Width - (ele.WallCalibrate == null?0:ele.WallCalibrate.InnerOffset+ele.WallCalibrate.OuterOffset); //墙体厚度减去墙面层总厚度（从墙厚中获得）

                double areaResult;

                // Only BQM (outside face area) and NQM (inside face area) are accepted. Any other
                // value throws an exception naming JT, CGCSJF and the received type, which ends
                // the loop. Rows already added for earlier walls remain in LengthList.
                switch (f.COMPONENT_TYPE1)
                {
                    case (int)ComponentType.BQM: areaResult = innerWidth * ele.INF_Area_Outside; break;
                    case (int)ComponentType.NQM: areaResult = innerWidth * ele.INF_Area_Inside; break;
                    default:
                        //这是一个类别错误
                        throw new ApplicationException(string.Format(Resources.CantBeRecognized, ComponentType.JT.GetEnumDisplayName(),
                            BanComponentType.CGCSJF, f.COMPONENT_TYPE1));
                }

           
                // Rounds to three decimals with midpoints going away from zero: 0.0625 becomes
                // 0.063, where default rounding would give 0.062. Example: 0.19 × 12.5 = 2.375
                // stays 2.375.
                cs.area = Math.Round(areaResult, 3, MidpointRounding.AwayFromZero);


                cs.bottom = ele.INF_Height_BOF;


                cs.top = ele.INF_Height_TOP;

                cs.unit = 3;


                cs.ct = ele.Type_Name_DataBase;


                #region 获取合并数据

                // Doors take INF_Width and INF_Height, windows take INF_Window_Width and
                // INF_Window_Height. All doors come before all windows, and other opening types
                // are left out.
                cs.wvList = (from slist in ele.StWallVoid
                             where slist.StWallVoidType == Enum.StWallVoidType.Door 
                             select new WVoidPZ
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
                cs.remark = ele.Remark;
                #endregion

                i.LengthList.Add(cs);
            }

            #endregion

            // Returns true whenever no exception was thrown.
            return true;
        }

        #endregion

}
}
