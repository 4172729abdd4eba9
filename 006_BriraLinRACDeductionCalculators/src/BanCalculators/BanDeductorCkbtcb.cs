/*
 * Exports the Ban deduction calculator keyed CKBTCB, an empty subclass that takes all of its logic
 * from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// NonShared gives each import its own instance; the key CKBTCB binds the class to its Ban
    /// component.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CKBTCB")]
    public class BanDeductorCkbtcb : BaseDeductionCalculator, IDeductionCalculator
    {      
    }
}
