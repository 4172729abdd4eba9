/*
 * Writes count, area, volume and length for the GuoLiang component keyed "YXMS". After fetching
 * the instance set, it builds one shared curve map between the start and end sections and attaches
 * it to the SpecialBeam or beams. Calcu then produces the InterResult whose Area, Volume and
 * Length fill slots 1 to 3. Unlike the plain sum used by the other GuoLiang calculators, the
 * system-component count here includes only instances whose Calculator is null.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.GuoLiang, "YXMS")]
    public class CalGuoLiangYxms : LiangCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var component = c.Component;
            var fiSet = GetFamilyInstanceCollection(c.Component);

            //首尾截面草图对应关系
            var modelModelMap = new Dictionary<Wrapper.IModelCurve, Wrapper.IModelCurve>();

            // The null-conditional keeps fi null when fiSet is null, and the as cast also yields
            // null when the first instance is not a SpecialBeam.
            var fi = fiSet?.GetOne() as Wrapper.SpecialBeam;
            if (fi != null)
            {
                SetBeamSketchMap(fi.GetWidthValue(), component.DepModelMap.StModelCurveToString, modelModelMap);

                //截面形状匹配
                fi.AddModelCurveLineMap(modelModelMap);
            }
            else
            {
                if (c.Component.IsFamilyComponent == false && fiSet != null)//系统族
                {
                    // Each SpecialBeam in a system component adds its own width-based pairs to the
                    // single modelModelMap before receiving it.
                    fiSet.ForEach(x =>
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
                component_PropertiesList.SetValue(0, fiSet != null ? "1" : "0");
            }
            else//系统族构件
            {
                if (fiSet != null)
                {
                    // Collects only instances with no Calculator assigned, so instances carrying
                    // their own Calculator add nothing to the count. Example: three instances with
                    // SymbolicRepCount 1, 2 and 1, where the middle one has a Calculator, give
                    // "2".
                    List<Wrapper.ISpecialFamilyInstance> checkfi = new List<Wrapper.ISpecialFamilyInstance>();
                    fiSet.ForEach(arg =>
                    {
                        // Each element is viewed as a SpecialFamilyInstance so its Calculator can
                        // be read.
                        var specialInstance = (arg as Wrapper.SpecialFamilyInstance);
                        if (specialInstance.Calculator == null)
                        {
                            checkfi.Add(specialInstance);
                        }
                    });
                    // An empty checkfi sums to 0, so the slot reads "0" when every instance has a
                    // Calculator.
                    component_PropertiesList.SetValue(0, (checkfi.Sum(item => item.SymbolicRepCount)).ToString());
                }
                else
                {
                    component_PropertiesList.SetValue(0, "0");
                }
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
