/*
 * Exported under code "QXTT" for WallCuoDouCaoWei and Qiang components. Calculate only returns an
 * InterResult named PropertyName.Qxtt. It sets no value and does not read or change options.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WallCuoDouCaoWei | ComponentType.Qiang, "QXTT")]
    internal class QiangQxtt : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            return new InterResult(PropertyName.Qxtt);
        }
    }
}
