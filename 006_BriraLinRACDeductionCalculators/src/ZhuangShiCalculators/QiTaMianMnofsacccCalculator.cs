/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSACCC. The class body is
 * empty, so all of its behaviour comes from BaseZhuangShiDeductionCalculator.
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
    /// With NonShared, the MEF container creates a new calculator instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSACCC")]
    public class QiTaMianMnofsacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
