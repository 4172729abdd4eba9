/*
 * Averages one property over the Ban components that intersect the current instance, and returns
 * it under the result name from ProtectedStrings.Get(424). The geometry is only checked for
 * existence. Intersecting components come from RevitModel.IntersectComponentManager, and each
 * value comes from CalculationManager with options.IsQd.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core.QiangGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.InitializationCalculators.QiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "PBH")]
    internal class QiangPbh : QiangCommonCalculator, IInitializationCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterResult Calculate(CalculatorOptions options)
        {
            double result = 0.0;
            IBaseGeometry geo = GeometryManager.GetGeometry(options.CurrentInstance);
            if (geo != null)
            {
                System.Collections.Generic.IList<ModelInstance> instances = RevitModel.IntersectComponentManager.GetIntersectComponents(options.CurrentInstance, ComponentType.Ban);
                // With no intersecting components, the division below is skipped and the result
                // stays 0.
                if (instances.Count != 0)
                {
                    ComponentProperty property;
                    foreach (ModelInstance instance in instances)
                    {
                        property = CalculationManager.GetProperty(instance, ProtectedStrings.Get(754), options.IsQd);
                        if (property != null)
                        {
                            result += property.Value;
                        }
                    }
                    // The divisor counts every intersecting component, including those without the
                    // property, so values 100, 200 and one missing give 300 / 3 = 100.
                    result /= (double)instances.Count;
                }
            }
            return new InterResult(ProtectedStrings.Get(424), result);
        }
    }
}
