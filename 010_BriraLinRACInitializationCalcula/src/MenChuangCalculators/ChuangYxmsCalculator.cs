/*
 * Writes count, area, thickness and axis length for the DoorWindow component keyed "YXMS". For
 * system components, count and area consider only instances whose SpecialFamilyInstance.Calculator
 * is null. Thickness and axis length come from the first instance: its Width in millimetres, and
 * the summed area of its faces named "外墙" divided by its width value and converted. Family
 * components get "1", the largest rounded mark-face area, and zeros. A null instance set writes
 * "0" in each slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

using Wrapper = BriraLin.RvtWrapper.Core.DB;
using RAC = BriraLin.RAC.Core.DB;
using InterResult = BriraLin.RAC.Core.DB.Property.InterResult;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DoorWindow, "YXMS")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ChuangYxmsCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Component;
            var fiSet = GetFamilyInstanceCollection(c.Component);

            // fi holds the GetOne result and is used later only as the source of the divisor for
            // the axis length.
            var fi = fiSet != null ? fiSet.GetOne() : null;

            //写入属性值代码
            var component_PropertiesList = c.GetPropertyList();
            #region   1.字段：数量
            if (component.IsFamilyComponent == true)//族构件
            {
                component_PropertiesList.SetValue(0, fiSet != null ? "1" : "0");
            }
            else//系统族构件---- 考虑合并构件
            {
                if(fiSet != null)
                {
                    // Instances that carry their own Calculator are left out of the count; e.g.
                    // SymbolicRepCount values 2, 1 and 1, where the first has a Calculator, write
                    // "2".
                    List<Wrapper.IFamilyInstance> checkfi = new List<Wrapper.IFamilyInstance>();
                    fiSet.ForEach(arg =>
                    {
                        var specialInstance = (arg as Wrapper.SpecialFamilyInstance);
                        if (specialInstance.Calculator==null)
                        {
                            checkfi.Add(arg);
                        }
                    });
                    component_PropertiesList.SetValue(0, (checkfi.Sum(item => item.SymbolicRepCount())).ToString());
                }
                else
                {
                    component_PropertiesList.SetValue(0, "0"); 
                }
            }
            #endregion //1.字段：数量

            #region   2. 字段：面积

            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                var areafaces = fiSet.GetInstance().Select(x => Math.Round(x.StMarkFace.StArea, 6)).ToList();
                double area = areafaces.Max();
                component_PropertiesList.SetValue(1, area.ToString());

            }
            else//系统族构件
                {
                    if (fiSet != null)
                    {
                        List<Wrapper.IFamilyInstance> checkfi = new List<Wrapper.IFamilyInstance>();
                        fiSet.ForEach(arg =>
                        {
                            var specialInstance = (arg as Wrapper.SpecialFamilyInstance);
                            if (specialInstance.Calculator==null)
                            {
                                // An instance is added once per special face, which weights it by
                                // that count in the average: A with two special faces and B with
                                // one gives checkfi = [A, A, B].
                                arg.GetFace().ForEach(arg1 =>
                                {
                                    if (arg1.IsSpecialFace == true)
                                    {
                                        checkfi.Add(arg);
                                    }
                                });
                            }
                        });
                        // Each entry contributes the absolute value of the average over all its
                        // faces, not just the special ones; with A averaging -6 and B averaging 3,
                        // [A, A, B] writes 5. If no instance matches, "0" is written.
                        component_PropertiesList.SetValue(1,fiSet != null && checkfi.Count > 0 ? (checkfi.Average(item => Math.Abs (item.GetFace().Average(i => i.StArea)))).ToString() : "0");
                    }
                  else
                    {
                        component_PropertiesList.SetValue(1, "0"); 
                    }
                }
            #endregion//2. 字段：面积

            #region    3. 字段：厚度

            if (component.IsFamilyComponent == true && fiSet!=null)//族构件
            {
                    component_PropertiesList.SetValue(2, "0");
            }
            else//系统族构件
            {
                // Thickness reads the Width property rather than GetWidthValue and converts it to
                // millimetres before rounding with the "厚度" precision.
                if (fiSet != null)
                    component_PropertiesList.SetValue(2,Math.Round( UnitConvertHelper.ConvertFootToMM(fiSet.GetOne().Width), (c.NamesAndPrecisions)["厚度"]).ToString());
                else
                    component_PropertiesList.SetValue(2, "0");
            }

            #endregion  // 3. 字段：厚度

            #region    4. 字段：轴线长度
            
            if (component.IsFamilyComponent == true&&fiSet!=null)//族构件
            {
                component_PropertiesList.SetValue(3, "0");
            }
            else//系统族构件
            {
                double tempLength = 0;
                if (fiSet != null)
                {
                    // Only faces named "外墙" add to tempLength, and dividing that sum by the width
                    // gives a length: 20 over 0.5 is 40 before conversion and rounding. A zero
                    // width yields Infinity, or NaN when no face matched, rather than throwing.
                    fiSet.GetOne().GetFace().ForEach(a => { if (a.FaceName == "外墙") { tempLength += a.StArea; } });
                    component_PropertiesList.SetValue(3,Math.Round(UnitConvertHelper.ConvertFootToM(tempLength/fi.GetWidthValue()), (c.NamesAndPrecisions)["轴线长度"]).ToString());
                }
                else
                    component_PropertiesList.SetValue(3, "0");
            }

            #endregion // 4. 字段：轴线长度
          return InterResult.DEFAULTINTERRESULT;
          }
    }
}
