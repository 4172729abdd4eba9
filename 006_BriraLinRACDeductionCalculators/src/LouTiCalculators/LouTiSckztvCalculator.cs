/*
 * Registers a LouTi calculator under key "SCKZTV" that adds nothing to BaseDeductionCalculator, so
 * all its behaviour is inherited; NonShared makes a new instance for each import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.LouTi, "SCKZTV")]
    public class LouTiSckztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
