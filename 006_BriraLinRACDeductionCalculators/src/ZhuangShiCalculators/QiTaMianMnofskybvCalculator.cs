/*
 * Declares the deduction calculator for QiTaMian components with code MNOFSKYBV. Unlike most
 * classes here, it derives directly from BaseDeductionCalculator and overrides nothing.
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
    /// NonShared gives each import its own instance of this calculator.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMian, "MNOFSKYBV")]
    public class QiTaMianMnofskybvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
    }
}
