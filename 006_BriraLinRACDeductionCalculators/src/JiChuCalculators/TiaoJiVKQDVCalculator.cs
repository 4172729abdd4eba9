/*
 * Registers a deduction calculator under the key "VKQDV" that adds no members of its own, so all
 * its behaviour is inherited from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each import its own new instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RVAT, "VKQDV")]
    public class TiaoJiVKQDVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
