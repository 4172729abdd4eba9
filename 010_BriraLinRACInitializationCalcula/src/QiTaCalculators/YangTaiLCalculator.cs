/*
 * Supplies the YangTai initialization calculator for key "L". Calculate delegates the whole job to
 * the inherited SetProperty, passing the options through untouched and returning its result
 * directly.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using System.ComponentModel.Composition;
using System.Runtime;

namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// Selection happens by component type YangTai and key "L"; NonShared creates a new instance
    /// for each import.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.YangTai, "L")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiLCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            {
                return SetProperty(c);
            }


        }
    }
}
