/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSKZV. It has no members,
 * so BaseZhuangShiDeductionCalculator supplies all of its behaviour.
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
    /// Under NonShared, the MEF container creates a separate instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSKZV")]
    public class QiTaMianMnofskzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
