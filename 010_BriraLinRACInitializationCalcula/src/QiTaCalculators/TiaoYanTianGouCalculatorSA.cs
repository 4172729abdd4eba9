/*
 * Registers this calculator under the InternalSteelScale component type with the key "SA".
 * Calculate passes a fixed list of property names to the inherited o and returns its InterResult
 * unchanged. NonShared gives each import its own instance.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.InternalSteelScale, "SA")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorSA : BaseCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions c)
        {
            // Fifteen names: the SD list with PXO1, PXC41 and PYC31 added after PYO1.
            String[] names = new string[] { "PYO1", "PXO1", "PXC41", "PYC31", "PXC29", "PYC23", "PXNC23", "PYNC23", "TZD2_Z4", "PYD3", "PXD3", "PYND3", "PXND3", "TZD2_Z5", "TZD2_Z18" };
            return o(c, names);
        }
    }
}
