/*
 * Exports, for ComponentType.QiTaMianKnofek under key "KNOFEKMCVE", a NonShared calculator that
 * MEF resolves through IDeductionCalculator; its deduction override returns at once.
 */
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianKnofek, "KNOFEKMCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekmcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        #region IDeductionCalculator 成员

        /// <summary>
        /// The base deduction is not called, so o is left untouched and i is never read.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            return;
        }

        #endregion
    }
}
