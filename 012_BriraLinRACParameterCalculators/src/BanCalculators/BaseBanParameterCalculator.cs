/*
 * Turns the elements in InterResult into quantity rows. BaseBanParameterCalculator is an empty
 * abstract base shared by this group of calculators. CalXuanTiaoBanPbhjs writes one Length row for
 * every layer entry of every StElement, and each row's area is the layer's length times its width,
 * with no thickness.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.ParameterCalculators.BanCalculators
{
    /// <summary>
    /// 清单预处理基类
    /// </summary>
    public abstract class BaseBanParameterCalculator : BaseParameterCalculator
    {
    }

    /// <summary>
    /// Exported to the component container under XTB with key PBHJS; NonShared makes the container
    /// create a new instance for each import.
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.XTB, "PBHJS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalXuanTiaoBanPbhjs : BaseBanParameterCalculator, IParameterCalculator
    {

        /// <summary>
        /// 计算入口
        /// </summary>
        /// <param name="f">参数</param>
        /// <param name="i">算量结果</param>
        /// <param name="o">扩展属性</param>
        /// <returns>算量结果</returns>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {

            #region 获取找打板墙上该工艺的相关值
            // A new list replaces whatever LengthList held before, so only rows built in this call
            // remain.
            i.LengthList = new List<Length>();
            Action<StElement, double> genOut = (de, vol) =>
            {
                foreach (Layer1 lde in de.De.Values)
                {
                    // One row per value in de.De, so an element with no layers adds nothing.
                    Length cs = new Length();

                    cs.cl = lde.Material;

                    //预留板没有厚度           
                    double area = lde.WidthList_length * lde.WidthList_width;
                    // Example: a 2.0 by 0.5 layer gives area 1.0, while length and bgWidth keep
                    // the two factors 2.0 and 0.5.
                    cs.area = area;
                    cs.unit = 2;
                    cs.ct = de.Type_Name_DataBase;
                    cs.remark = de.Remark;
                    cs.length = lde.WidthList_length;
                    cs.bgWidth = lde.WidthList_width;
                    i.LengthList.Add(cs);
                }
            };

            foreach (var de in i.StList_StElement)
              {
                genOut(de, de.ElementSolid.Volume);
            }
            #endregion

            // Returns true in every case that does not throw.
            return true;
        }

    }
    
}
