/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSACMCC. It adds no
 * members and uses the logic of BaseZhuangShiDeductionCalculator unchanged.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared stops instances from being reused, so no state is kept between imports of this
    /// calculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSACMCC")]
    public class QiTaMianMnofsacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
