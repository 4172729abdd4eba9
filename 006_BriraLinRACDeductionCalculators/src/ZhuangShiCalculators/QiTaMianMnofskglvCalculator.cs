/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSKGLV. The class is
 * empty, so all of its behaviour is inherited from BaseZhuangShiDeductionCalculator.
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
    /// With NonShared, MEF creates a new instance for every import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSKGLV")]
    public class QiTaMianMnofskglvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
    }
}
