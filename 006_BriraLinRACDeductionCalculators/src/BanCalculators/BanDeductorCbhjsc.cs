/*
 * Supplies the Ban deduction calculator keyed CBHJSC; its body is empty, so
 * BaseDeductionCalculator alone decides how deductions are computed.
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
    /// A new instance is created per import under NonShared, and the export key CBHJSC is what
    /// distinguishes this class from its identical siblings.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Ban, "CBHJSC")]
    public class BanDeductorCbhjsc : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
