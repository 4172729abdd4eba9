/*
 * Registers a non-shared calculator under the TiJiao type and key "MNTFKLTV" with no members of
 * its own; unlike its neighbours it inherits from BaseDeductionCalculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFKLTV"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
