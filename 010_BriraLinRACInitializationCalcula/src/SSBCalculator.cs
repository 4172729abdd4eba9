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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Profile, "SC")]
    public class SSBCalculator : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// Calculates the property value for this object.
        /// </summary>
        /// <param name="options">The optional arguments for calculations.</param>
        /// <returns>The property value for the object.</returns>
        public InterResult Calculate(CalculatorOptions options)
        {
            // For key "SC", every call returns InterResult.Empty whatever the options hold. The
            // options are never read.
            var r = InterResult.Empty;
            return r;
        }
    }
}
