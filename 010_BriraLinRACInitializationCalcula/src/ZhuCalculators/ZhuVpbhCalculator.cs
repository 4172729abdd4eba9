/*
 * Initialization calculator, exported under "VPBH", that acts only on versions 1.0.0, 1.0.1 and
 * 2.0, where it calls ResetAllPropertyValue on the component. Version 3.0 returns at once, and
 * every other version falls through to the same null result.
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
    [ComponentExport(typeof(IInitializationCalculator),ComponentType.SlabSystem, "VPBH"),
    PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuVpbhCalculator : BaseCalculator, IInitializationCalculator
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
                    return null;
                default:
                    break;
            }
            return null;
        }
    }
}
