/*
 * Writes count, area, height and width for the DoorWindow component keyed "SGCL" directly from the
 * component's family instance set. The branch on IsFamilyComponent decides every slot. Family
 * components get count "1", the maximum of their 6-place-rounded mark-face areas, and "0" for both
 * dimensions. System components sum SymbolicRepCount, average the absolute face areas, and read
 * height and width from the first instance. Height goes in slot 2 and width in slot 3, each
 * converted from feet to meters and rounded with the precision named "高度" or "宽度".
 */
using System;
using System.Linq;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

using Wrapper = BriraLin.RvtWrapper.Core.DB;
using RAC = BriraLin.RAC.Core.DB;
using InterResult = BriraLin.RAC.Core.DB.Property.InterResult;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DoorWindow, "SGCL")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ChuangSgclCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Component;
            var fiSet = GetFamilyInstanceCollection(c.Component);

            //写入属性值代码
            var component_PropertiesList = c.GetPropertyList();

            #region   1.字段：数量
            if (component.IsFamilyComponent == true)//族构件
            {
                component_PropertiesList.SetValue(0,fiSet!=null ? "1" : "0");
            }
            else//系统族构件
            {

                // System count example: two instances with SymbolicRepCount 3 and 1 write "4".
                component_PropertiesList.SetValue(0, fiSet != null ? (fiSet.GetInstance().Sum(fi => fi.SymbolicRepCount)).ToString() : "0"); 
            }
            #endregion //1.字段：数量

            #region   2. 字段：面积

            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                // Rounding happens before Max, so the written area already has at most 6 decimals.
                var areafaces = fiSet.GetInstance().Select(x => Math.Round(x.StMarkFace.StArea, 6)).ToList();
                double area = areafaces.Max();
                component_PropertiesList.SetValue(1, area.ToString());

            }
            else//系统族构件
            {
                component_PropertiesList.SetValue(1, fiSet != null ? (fiSet.GetFace().Average(i => Math.Abs(i.StArea))).ToString() : "0"); 
            }
            #endregion//2. 字段：面积

            #region    3. 字段：高度

            // Family components always end with "0" in this slot: with a set this branch writes
            // it, and without one the else branch falls to its null case.
            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                component_PropertiesList.SetValue(2, "0");
            }
            else//系统族构件
            {
                if (fiSet != null)
                    component_PropertiesList.SetValue(2, Math.Round( UnitConvertHelper.ConvertFootToMeter(fiSet.GetOne().GetHeightValue()), (c.NamesAndPrecisions)["高度"]).ToString());
                else
                    component_PropertiesList.SetValue(2, "0"); 
            }

            #endregion  // 3. 字段：高度

            #region    4. 字段：宽度
            
            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                component_PropertiesList.SetValue(3, "0");
            }
            else//系统族构件
            {
                if (fiSet != null){
                    component_PropertiesList.SetValue(3, Math.Round( UnitConvertHelper.ConvertFootToMeter(fiSet.GetOne().GetWidthValue()), (c.NamesAndPrecisions)["宽度"]).ToString());
            }
                else
            component_PropertiesList.SetValue(3, "0"); 
            }
            #endregion // 4. 字段：宽度

            return InterResult.DEFAULTINTERRESULT;
         }
    }
}
