/*
 * Exports the "ST" variant under InternalSteelScale, created anew for each import. Its Calculate
 * only chooses which property names go to the inherited o.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.InternalSteelScale, "ST")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouCalculatorST : BaseCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions c)
        {
            // Eight names: TX1 comes first in place of PYO1, and the PYD3, PXD3, PYND3 and PXND3
            // group of the SD list is left out.
            String[] names = new string[] { "TX1", "PXC29", "PYC23", "PXNC23", "PYNC23", "TZD2_Z4", "TZD2_Z5", "TZD2_Z18" };
            return o(c, names);
        }
    }
}
