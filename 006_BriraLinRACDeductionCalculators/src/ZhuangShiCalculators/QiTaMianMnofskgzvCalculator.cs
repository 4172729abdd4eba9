/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSKGZV. It adds nothing
 * to BaseZhuangShiDeductionCalculator, which supplies all of its calculation logic.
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
    /// The NonShared policy means the container never hands out a shared instance of this class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSKGZV")]
    public class QiTaMianMnofskgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
