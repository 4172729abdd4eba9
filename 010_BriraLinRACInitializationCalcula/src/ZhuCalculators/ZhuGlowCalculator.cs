/*
 * Initialization calculator for slab-system components, exported under the key "Glow", that only
 * picks a reset routine from the prototype version. Versions 1.0.0, 1.0.1 and 2.0 call
 * ResetAllPropertyValue. Version 3.0 calls FindAndResetPlate. Version 4.0 and any other version
 * change nothing, and every path returns null.
 */
using System;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// CreationPolicy.NonShared makes MEF build a new instance for each import, so instance state
    /// is not carried from one component to the next.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.SlabSystem, "Glow"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuGlowCalculator : ZhuCommonCalculator, IInitializationCalculator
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
                    ResetAllPropertyValue(c.Component);//所有的值都被重设 主肋属性也被重设
                    break;
                case "3.0":
                    FindAndResetPlate(c.Component);//没有柱的重置所有值 ，有柱的跳过
                    break;
                case "4.0":

                    break;
                default:
                    break;
            }

            return null;

        }
    }
}
