/*
 * Registers a calculator keyed "KNOFEKCVE" for ComponentType.QiTaMianKnofek through an MEF export,
 * creating a fresh instance for each import; its deduction override exits without doing anything.
 */
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 其他面扣板缝
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiTaMianKnofek, "KNOFEKCVE")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiTaMianKnofekcveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        #region IDeductionCalculator 成员

        /// <summary>
        /// Overrides the base behaviour with an empty body, so neither the calculation options nor
        /// the interim result is touched.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
            return;
        }

        #endregion
    }
}
