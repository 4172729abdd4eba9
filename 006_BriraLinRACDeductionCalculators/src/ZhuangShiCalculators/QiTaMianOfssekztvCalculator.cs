/*
 * Declares the deduction calculator for QiTaMian components with code OFSKZTV. Its empty body uses
 * the BaseDeductionCalculator logic without any override.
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
    /// NonShared keeps instances separate, so each import gets its own calculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "OFSKZTV")]
    public class QiTaMianOfssekztvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
