/*
 * Fills count, area, width and height for the DoorWindow component keyed "QT", straight from the
 * family instance set with no Calcu step. Family components get count "1", the largest rounded
 * mark-face area, and zeros for width and height. System components get the summed
 * SymbolicRepCount and the mean absolute face area. Their width and height come from the first
 * instance, converted from feet and rounded to the precisions configured for "宽" and "高度". A null
 * instance set writes "0" in every slot.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DoorWindow, "QT")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ChuangQtCalculator : BaseCalculator, IInitializationCalculator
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
                // Each instance's StMarkFace area is rounded to 6 places before Max picks the
                // largest; Max throws on an empty sequence, so this needs at least one instance.
                var areafaces = fiSet.GetInstance().Select(x => Math.Round(x.StMarkFace.StArea, 6)).ToList();
                double area = areafaces.Max();
                component_PropertiesList.SetValue(1, area.ToString());

            }
            else//系统族构件
            {
                // This else also covers a family component with a null set, which then writes "0".
                // Abs is applied per face before averaging, so faces with areas 2 and -4 give 3.
                component_PropertiesList.SetValue(1, fiSet != null ? (fiSet.GetFace().Average(i => Math.Abs(i.StArea))).ToString() : "0");
            }

            #endregion//2. 字段：面积

            #region    3. 字段：宽
            
            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                component_PropertiesList.SetValue(2, "0");
            }
            else//系统族构件
            {
                // Math.Round uses banker's rounding by default: a converted width of 0.125 with
                // precision 2 becomes 0.12.
                if (fiSet != null)
                    component_PropertiesList.SetValue(2, Math.Round( UnitConvertHelper.ConvertFootToMeter(fiSet.GetOne().GetWidthValue()), (c.NamesAndPrecisions)["宽"]).ToString());
                    else
            component_PropertiesList.SetValue(2, "0");
            }

            #endregion  // 3. 字段：宽

            #region    4. 字段：高度

            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                component_PropertiesList.SetValue(3, "0");
            }
            else//系统族构件
            {
                if (fiSet != null)
                    component_PropertiesList.SetValue(3, Math.Round( UnitConvertHelper.ConvertFootToMeter(fiSet.GetOne().GetHeightValue()), (c.NamesAndPrecisions)["高度"]).ToString());
                else
                    component_PropertiesList.SetValue(3, "0");
            }
            #endregion // 4. 字段：高度

            return InterResult.DEFAULTINTERRESULT;
            }
    }
}
