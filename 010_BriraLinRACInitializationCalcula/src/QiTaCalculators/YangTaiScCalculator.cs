/*
 * Defines the YangTai initialization calculator registered with key "SC". Calculate returns the
 * inherited SetProperty's result for the given options, with no work of its own before or after
 * that call.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Geometry;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared tells the container to build a separate instance whenever this export is imported.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "SC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiScCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);
            }
        }
    }
}
