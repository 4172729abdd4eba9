/*
 * Declares the deduction calculator for QiTaMian components with code OFSKYXV. It derives directly
 * from BaseDeductionCalculator and adds no members of its own.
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
    /// NonShared makes MEF create a new instance of this calculator for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFSKYXV")]
    public class QiTaMianOfssekyxvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
