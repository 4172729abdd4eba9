/*
 * Builds one row per wall for the JT component under key GQTFF, but only for rule items whose
 * design type is DL and whose init state has the WD flag. Any other item returns true with nothing
 * changed. For a matching item, it sets design type and init state to SJQ. It then records each
 * wall's solid volume, heights, type name, remark and its door and window openings that have at
 * least one view orientation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using Calculate = BriraLin.RAC.Core.Calculate;
using Vector = BriraLin.RAC.Core.DB.Vector;
using PropertyAdapter = BriraLin.RAC.Core.Calculate.PropertyAdapter;
using WCoord = BriraLin.RAC.Core.Calculate.WCoord;
using Enum = BriraLin.RAC.Core.DB.Enum;
using ComponentType = BriraLin.RAC.Core.DB.Component.Types.ComponentType;
using DatabaseDependence = BriraLin.RAC.Core.DB.DatabaseDependence;
using ConfigEntity = BriraLin.RAC.Core.ConfigEntity;
using ProjectDataEntity = BriraLin.RAC.Core.DB.ProjectDataEntity;
using Brep = BriraLin.RAC.Geometry.BRepTool;
using WallEle = BriraLin.RAC.Core.DB.Ext.WallEle;
using ComponentDatabase = BIMTraceModel.ComponentDatabase;

namespace BriraLin.RAC.ParameterCalculators.BanCalculators
{
    /// <summary>
    /// 高强铁法逢模板
    /// </summary>
    [PropertyAdapter.ComponentExport(typeof(PropertyAdapter.IParameterCalculator), ComponentType.JT, "GQTFF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanGqtff : BaseBanParameterCalculator, PropertyAdapter.IParameterCalculator
{
        
        /// <summary>
        /// 预处理
        /// </summary>
        /// <param name="f"></param>
        /// <param name="i"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool Calculate(ProjectDataEntity.ProjectParameterRuleItem f, InterResult i, PropertyAdapter.CalculatorOptions o)
        {
            //判断是否要计算
            if (f.DESIGN_TYPE != (int)Enum.DesignType.DL || !f.RULEITEM_INITSTATE.HasFlag(Enum.RuleItemInitState.WD))
                return true;

            #region 设计前规则赋初值
            // The rule item is changed before the walls are read, so the caller sees the new
            // values even if reading a wall throws later.
            f.DESIGN_TYPE = (int)Enum.DesignType.SJQ;

            f.RULEITEM_INITSTATE = Enum.RuleItemInitState.SJQ;

            #endregion

            // Created only after the guard, so a skipped rule item leaves LengthList exactly as it
            // was.
            i.LengthList = new List<Length>();

            #region 获取找打板墙上该工艺的相关值
            foreach (var de in i.StList_StWall)
            {
                Length cs = new Length();
                // length and area are fixed at zero for every row; the wall's size goes only into
                // bigArea below.
                cs.length = 0;
                cs.cl = de.Structure_Profile_Material;
                cs.area = 0;
                cs.bottom = de.INF_Height_BOF;

                cs.top = de.INF_Height_TOP;

                cs.unit = 3;

                cs.ct = de.Type_Name_DataBase;

                cs.remark = de.Remark;

                // Openings whose ViewOrientationList is empty are left out. Doors use INF_Width
                // and INF_Height, windows use the INF_Window_ sizes, and doors come first.
                cs.wvList = (from slist in de.StWallVoid
                             where slist.StWallVoidType == Enum.StWallVoidType.Door && slist.ViewOrientationList.Count > 0
                             select new WVoidPZ
                            {
                                width = slist.INF_Width,
                                height = slist.INF_Height
                            }).Concat(from slist in de.StWallVoid
                                      where slist.StWallVoidType == Enum.StWallVoidType.Window && slist.ViewOrientationList.Count > 0
                                      select new WVoidPZ
                                      {
                                          width = slist.INF_Window_Width,
                                          height = slist.INF_Window_Height
                                      }).ToList();



                // Stores the solid's volume rather than an area, e.g. a wall solid of 1.2 gives
                // bigArea 1.2 with area 0.
                cs.bigArea = de.ElementSolid.Volume;
                i.LengthList.Add(cs);
            }
            #endregion


            // Returns true both when the item is skipped and when rows are built.
            return true;
        }
}
}
