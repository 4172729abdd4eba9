/*
 * Initialization calculator, exported under "XJQXZ", that sets the XJQXZ value of a slab-system
 * component from its ZC elevation. A version-specific pre-step may end the run early. After it,
 * ResetAllPropertyValue runs and, if the component has any geometry, XJQXZ is computed as a
 * piecewise function of ZC. Exceptions are recorded in RawCode, and the method always returns
 * null.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.InitializationCalculators;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// 线荷限制值
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.SlabSystem,"XJQXZ"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuXjqxzCalculator : ZhuCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var prototypeInfo = c.PrototypeInfo;
            string currentVersion = prototypeInfo.Version;
            switch (currentVersion) //判断 原型版本可否用于计算 不同原型版本不同处理方式
            {
                case "1.0.0":
                case "1.0.1":
                case "2.0":
                case "4.0":
                    // For these versions a zero HT ends the run after a reset; otherwise the
                    // calculation below still runs.
                    if ((double)c.Properties.Get("HT") == 0)
                    {
                        ResetAllPropertyValue(c.Component);//所有的值都被重设
                        return null;
                    }
                    break;
                case "3.0":
                    FindAndResetPlate(c.Component);//所有的值都被重设
                    break;
                default:
                    break;
            }



            ResetAllPropertyValue(c.Component);//所有的值都被重设
            try
            {
                this.RawCode = "构件信息，ID：" + c.Component.ID + ",GlobalID:" + c.Component.GlobalID + ",Name:" + c.Component.Name;

                this.RawCode = "加载ZC用于算法";


                this.RawCode = "获取标高AverageFaceZC";
                var brr = c.Component.Geometry.Count();
                // With no geometry, XJQXZ is not written.
                if (brr > 0)
                {
                    var zc = (double)c.Properties.Get("ZC");


                    double xjqxz = 0;
                    // Below zero the value grows with depth, e.g. ZC -1 gives 43.9 and ZC -0.5
                    // gives 21.95; ZC of zero or above gives 27.93.
                    if (zc < 0)
                    { xjqxz = -43.9 * zc; }
                    if (zc >= 0)
                    { xjqxz = 27.93; }

                    c.Properties.Set("XJQXZ", xjqxz);//xjqxz=方程式
                }
            } catch (Exception e) { this.RawCode = "end Calculate,exception :" + e.Message; return null; }

            this.RawCode = "end calculate.";
            return null;
        }
    }
}
