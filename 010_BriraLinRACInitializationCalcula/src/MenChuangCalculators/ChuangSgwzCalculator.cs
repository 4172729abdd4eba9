/*
 * Computes the four DoorWindow slots for the key "SGWZ" (count, area, height and width) using only
 * the family instance set and the precision table in CalculatorOptions. Family components take "1"
 * as the count when a set exists, the largest mark-face area rounded to 6 decimals, and "0" for
 * both dimensions. System components take the summed SymbolicRepCount and the average of absolute
 * face areas. Their height and width come from GetOne, converted from feet to meters and rounded
 * to the precisions stored under "高度" and "宽度". With no instance set, every slot is "0".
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DoorWindow, "SGWZ")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ChuangSgwzCalculator : BaseCalculator, IInitializationCalculator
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
                
                component_PropertiesList.SetValue(0,fiSet!=null ? (fiSet.GetInstance().Sum(fi =>fi.SymbolicRepCount)).ToString() : "0");
            }
            #endregion //1.字段：数量

            #region   2. 字段：面积

            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                // The maximum across instances is taken, not a sum, so a family component with
                // several instances reports the single largest marked face.
                var areafaces = fiSet.GetInstance().Select(x => Math.Round(x.StMarkFace.StArea, 6)).ToList();
                double area = areafaces.Max();
                component_PropertiesList.SetValue(1, area.ToString());

            }
            else//系统族构件
            {
                // Average needs at least one face, because it throws on an empty sequence.
                component_PropertiesList.SetValue(1, fiSet != null ? (fiSet.GetFace().Average(i => Math.Abs(i.StArea))).ToString() : "0");
            }

            #endregion//2. 字段：面积

            #region    3. 字段：高度

            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                component_PropertiesList.SetValue(2,"0");
            }
            else//系统族构件
            {
                // Height comes from the first instance only; e.g. a converted 2.1347 with
                // precision 2 writes 2.13.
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
