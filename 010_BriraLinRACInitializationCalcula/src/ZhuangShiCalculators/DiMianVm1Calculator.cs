/*
 * Registers a calculator for the DiMian component type under the key "Vm1" that ignores its
 * options and always returns a zero result built by the inherited ToCreateInterResult. Because of
 * the NonShared policy, each import gets its own instance.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core;
using Guid = System.Guid;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面Vm1
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DiMian, "Vm1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianVm1Calculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 地面体积为0
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Core.DB.Property.InterResult Calculate(CalculatorOptions c)
        {
            return ToCreateInterResult(0);
        }
    }
}
