/*
 * Exports the "Vm" variant under InternalSteelScale. Like the SD calculator, it sends twelve
 * property names to the inherited o and returns its result.
 */
using System;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using System.ComponentModel.Composition;
using PvLogiciels.dotNetProtector.Runtime;
namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    //计算“+标高偏移”、“-标高偏移”。
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.InternalSteelScale, "Vm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorVm : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding Calculate into its callers, so it stays a separate
        /// call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions c)
        {
            String[] names = new string[] { "PYO1", "PXC29", "PYC23", "PXNC23", "PYNC23", "TZD2_Z4", "PYD3", "PXD3", "PYND3", "PXND3", "TZD2_Z5", "TZD2_Z18" };
            return o(c, names);
        }
    }
}
