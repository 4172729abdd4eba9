/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSACTCC. The empty body
 * means every calculation is inherited from BaseZhuangShiDeductionCalculator.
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
    /// Under the NonShared creation policy, MEF builds a separate calculator instance for each
    /// import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSACTCC")]
    public class QiTaMianMnofsactccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
