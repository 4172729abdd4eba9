/*
 * Registers a calculator for YieldRebarsFloor under key TYXBRXTL that adds no members. Calculate
 * is therefore the one supplied by BaseParameterCalculator.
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
    /// NonShared makes each import create a fresh instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.YieldRebarsFloor, "TYXBRXTL")]
    public class YaoXianCalculatorTyxbrxtl : BaseParameterCalculator, IParameterCalculator
    {
    }
}
