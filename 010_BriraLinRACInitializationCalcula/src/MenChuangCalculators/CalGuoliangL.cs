/*
 * Produces count, area, volume and length for the GuoLiang component keyed "L". SetBeamSketchMap
 * fills a curve map linking the start and end section sketches from the beam width and the
 * component's StModelCurveToString data. AddModelCurveLineMap attaches the map to the beam or
 * beams, and Calcu then turns the beam and component into an InterResult. Area, Volume and Length
 * from that result go to slots 1, 2 and 3, while slot 0 takes the count from the instance set. The
 * method returns DEFAULTINTERRESULT regardless of the values written.
 */
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

using Wrapper = BriraLin.RvtWrapper.Core.DB;
using RAC = BriraLin.RAC.Core.DB;
using InterResult = BriraLin.RAC.Core.DB.Property.InterResult;
using BriraLin.RAC.InitializationCalculators.LiangCalculators;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "L")]
    public class CalGuoLiangL: LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Component;
            var fiSet = GetFamilyInstanceCollection(c.Component);

            //首尾截面草图对应关系
            var modelModelMap = new Dictionary<Wrapper.IModelCurve, Wrapper.IModelCurve>();

            // If the set is null or GetOne does not return a SpecialBeam, fi is null and Calcu
            // later receives a null beam.
            var fi = fiSet?.GetOne() as Wrapper.SpecialBeam;
            if (fi != null)
            {
                SetBeamSketchMap(fi.GetWidthValue(), component.DepModelMap.StModelCurveToString, modelModelMap);

                //截面形状匹配
                fi.AddModelCurveLineMap(modelModelMap);
            }
            
            else
            {
                // There is no explicit null check on fiSet here: the ?. on ForEach skips the loop
                // when the set is null, with the same effect as the guarded form used by the other
                // GuoLiang calculators.
                if (c.Component.IsFamilyComponent == false)//系统族
                {
                    fiSet?.ForEach(x =>
                    {
                        var fitemp = x as Wrapper.SpecialBeam;
                        if (fitemp != null)
                        {
                            SetBeamSketchMap(fitemp.GetWidthValue(), component.DepModelMap.StModelCurveToString, modelModelMap);
                            fitemp.AddModelCurveLineMap(modelModelMap);
                        }
                    });
                }
            }
            //计算代码
            InterResult calResult = Calcu(fi, c.Component);

            //写入属性值代码
            var component_PropertiesList = c.GetPropertyList();

            #region   1.字段：数量
            if (component.IsFamilyComponent == true)//族构件
            {
                // Family components report "1" for any non-null set, however many instances it
                // holds.
                component_PropertiesList.SetValue(0, fiSet != null ? "1" : "0");
            }
            else//系统族构件
            {
                component_PropertiesList.SetValue(0, fiSet != null ? (fiSet.GetInstance().Sum(arg => arg.SymbolicRepCount)).ToString() : "0");
            }
            #endregion //1.字段：数量

            #region   2. 字段：面积

            component_PropertiesList.SetValue(1, calResult.Area.ToString());
            #endregion//2. 字段：面积

            #region    3. 字段：体积
            
         
            component_PropertiesList.SetValue(2, calResult.Volume.ToString());


            #endregion  // 3. 字段：体积

            #region    4. 字段：长度

           component_PropertiesList.SetValue(3, calResult.Length.ToString());
            #endregion // 4. 字段：长度

            return InterResult.DEFAULTINTERRESULT;
            }
    }
}
