/*
 * Registers an empty calculator for ComponentType.QiTaMian under its string key, so every
 * deduction step is inherited from BaseZhuangShiDeductionCalculator; with
 * CreationPolicy.NonShared, MEF builds a fresh instance for each import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof (IDeductionCalculator), ComponentType.QiTaMian, "KNOFSKQDVE")]
    public class QiTaMianKnofskqdveCalculator:BaseZhuangShiDeductionCalculator,IDeductionCalculator
    {
    }
}
