/*
 * Exports the Ban deduction calculator keyed CKTZTV, inheriting all behaviour from
 * BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// CKTZTV is the export key; renaming it would detach this calculator from its Ban component.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKTZTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCktztv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
