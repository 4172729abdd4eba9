/*
 * Supplies the deduction calculator exported for ComponentType.PaoCao under key "CKLBV"; it
 * inherits everything from BaseDeductionCalculator, not the YangTai base.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.QiTaCalculators
{
    /// <summary>
    /// NonShared gives every import its own new instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.PaoCao, "CKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianCalculatorCklbv : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
