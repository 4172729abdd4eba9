/*
 * Exports a calculator for component type CE_BI with the string "KLJSCD"; the class body is empty,
 * so ZhuangShiParameterCalculator supplies all behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.ParameterCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so instances share no state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.CE_BI, "KLJSCD")]
    public class CeBiKljscdCalculator : ZhuangShiParameterCalculator, IParameterCalculator
    {
    }
}
