/*
 * Multiplies three properties of the current instance, fetched by keys 424, 754 and 344, and
 * returns the product under the result name from key 412. Key 424 is the name QiangPbh gives its
 * result, and 754 is the property it averages.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "VPBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class QiangVpbh : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            double result = 0.0;
            ComponentProperty cro = CalculationManager.GetProperty(options.CurrentInstance, ProtectedStrings.Get(424), options.IsQd);
            ComponentProperty pbh = CalculationManager.GetProperty(options.CurrentInstance, ProtectedStrings.Get(754), options.IsQd);
            ComponentProperty q = CalculationManager.GetProperty(options.CurrentInstance, ProtectedStrings.Get(344), options.IsQd);
            // If any of the three is missing, the result stays 0 rather than a partial product.
            // Values 2, 0.5 and 3 give 3.
            if (cro != null && pbh != null && q != null)
            {
                result = cro.Value * pbh.Value * q.Value;
            }
            return new InterResult(ProtectedStrings.Get(412), result);
        }
    }
}
