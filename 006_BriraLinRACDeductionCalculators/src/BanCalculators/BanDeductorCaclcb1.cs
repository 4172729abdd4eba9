/*
 * Supplies the Ban deduction calculator exported under the key CACLCB1, with every member
 * inherited unchanged from BaseDeductionCalculator.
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
    /// NonShared makes MEF build a fresh instance for each import, so no state carries over between
    /// calculations, while the export key CACLCB1 selects this class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CACLCB1")]
    public class BanDeductorCaclcb1 : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
