/*
 * Divides the value fetched for SType by the value fetched for RType and wraps the quotient in an
 * InterResult.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Profile, "YXMS")]
    public class YxMSCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var t = c.Obj(_.RType);
            // The names are crossed: t holds RType and r holds SType, so the result is SType over
            // RType.
            var r = c.Obj(_.SType);
            return new InterResult(r / t);
        }
    }
}
