/*
 * Registers an empty calculator for YieldRebarsFloor under key TYXBRZ. Its IParameterCalculator
 * members are inherited from BaseParameterCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RvtWrapper.Core;

namespace BriraLin.RAC.ParameterCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared gives each import its own instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.YieldRebarsFloor, "TYXBRZ")]
    public class YaoXianCalculatorTyxbrz : BaseParameterCalculator, IParameterCalculator
    {
    }
}
