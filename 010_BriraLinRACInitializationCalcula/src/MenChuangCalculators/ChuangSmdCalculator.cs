/*
 * Fills count, area, height and width for the DoorWindow component keyed "SMD". Count and area
 * come from the family instance set. Height and width come from a second view of the component:
 * GetWrapperElement cast to IFamilyInstance. Area is written only when some instance in the set is
 * named "外墙" or "嵌入面", and for system components whose element category is "卷帘门" it is replaced by
 * width times height. Family components get "0" for both dimensions.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DoorWindow, "SMD")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ChuangSmdCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Component;

            // elementSet is null when the wrapper element is not an IFamilyInstance; height and
            // width then fall back to "0".
            var elementSet = GetWrapperElement(component) as BriraLin.RvtWrapper.Core.DB.IFamilyInstance;
            var fiSet = GetFamilyInstanceCollection(c.Component);

            //写入属性值代码

            #region   1.字段：数量
            var component_PropertiesList = c.GetPropertyList();
            if (component.IsFamilyComponent == true)//族构件
            {
                component_PropertiesList.SetValue(0, fiSet!=null ? "1" : "0");
            }
            else//系统族构件
            {
                component_PropertiesList.SetValue(0, fiSet!=null ? (fiSet.GetInstance().Sum(fi => fi.SymbolicRepCount)).ToString() : "0");
            }
            #endregion //1.字段：数量

            #region   2. 字段：面积

           // Without an instance named "外墙" or "嵌入面", slot 1 is not written in this region and
           // keeps whatever it held, unless the "卷帘门" case below sets it.
           if( fiSet != null && fiSet.Any(e=> e.GetName() == "外墙" ||e.GetName() == "嵌入面"))  //写入立属性代码
           {
                // The maximum rounded mark-face area is computed for both kinds of component but
                // written only for family components; system components use the average absolute
                // face area instead.
                var areafaces = fiSet.GetInstance().Select(x => Math.Round(x.StMarkFace.StArea, 6)).ToList();
                double area = areafaces.Max();

                if (component.IsFamilyComponent == true)//族构件
                {
                    component_PropertiesList.SetValue(1, area.ToString());

                }
                else//系统族构件
                {
                    component_PropertiesList.SetValue(1, fiSet != null ? (fiSet.GetFace().Average(i => Math.Abs(i.StArea))).ToString() : "0");
                }
            }
            #endregion//2. 字段：面积

            #region    3. 字段：高度
            
                if (component.IsFamilyComponent == true)//族构件
                {
                    component_PropertiesList.SetValue(2, "0");
                }
                else//系统族构件
                {
                    if (elementSet != null)
                        component_PropertiesList.SetValue(2, Math.Round(UnitConvertHelper.ConvertFootToMeter(elementSet.GetHeightValue()), (c.NamesAndPrecisions)["高度"]).ToString());
                    else
                        component_PropertiesList.SetValue(2, "0");
                    // For "卷帘门" the area is width times height after each has been rounded to its
                    // own precision, and the product itself is not rounded: 1.5 m by 2.25 m at
                    // precision 2 gives 3.375.
                    if (elementSet != null && elementSet.Category.Name == "卷帘门")
                    {
                        double hvalue = Math.Round(UnitConvertHelper.ConvertFootToMeter(elementSet.GetHeightValue()), (c.NamesAndPrecisions)["高度"]);
                        double wvalue = Math.Round(UnitConvertHelper.ConvertFootToMeter(elementSet.GetWidthValue()), (c.NamesAndPrecisions)["宽度"]);
                        component_PropertiesList.SetValue(1, (wvalue * hvalue).ToString());
                    }
                }
            

            #endregion  // 3. 字段：高度

            #region    4. 字段：宽度
            
                if (component.IsFamilyComponent == true)//族构件
                {
                    component_PropertiesList.SetValue(3, "0");
                }
                else//系统族构件
                {
                    if (elementSet != null)
                    {
                        // The "卷帘门" case writes height, width and area again with the same rounded
                        // values, so slots 1 to 3 agree with each other after this region.
                        if (elementSet.Category.Name == "卷帘门")
                        {
                            double wvalue = Math.Round(UnitConvertHelper.ConvertFootToMeter(elementSet.GetWidthValue()), (c.NamesAndPrecisions)["宽度"]);
                            component_PropertiesList.SetValue(3, wvalue.ToString());
                            double hvalue = Math.Round(UnitConvertHelper.ConvertFootToMeter(elementSet.GetHeightValue()), (c.NamesAndPrecisions)["高度"]);
                            component_PropertiesList.SetValue(2, hvalue.ToString());
                            component_PropertiesList.SetValue(1, (wvalue * hvalue).ToString());
                        }
                        else
                        {
                            // Other categories only get their width here; their height was already
                            // set in the region above.
                            component_PropertiesList.SetValue(3, Math.Round(UnitConvertHelper.ConvertFootToMeter(elementSet.GetWidthValue()), (c.NamesAndPrecisions)["宽度"]).ToString());
                        }
                    }
                    else
                        component_PropertiesList.SetValue(3, "0");
                }
            #endregion // 4. 字段：宽度

            return InterResult.DEFAULTINTERRESULT;
        }
    }
}
