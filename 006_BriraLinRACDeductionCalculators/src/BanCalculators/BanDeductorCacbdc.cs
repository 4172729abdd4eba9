/*
 * Supplies the Ban deduction calculator exported under the key CACBDC; it adds no members, so
 * every calculation is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.DeductionCalculators.BanCalculators
{
    /// <summary>
    /// The key CACBDC is the only thing that sets this class apart from the other Ban calculators,
    /// whose bodies are equally empty.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CACBDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDeductorCacbdc : BaseDeductionCalculator, IDeductionCalculator
    {    
    }
}
