/*
 * Exports a deduction calculator for ComponentType.QiangMian under the key MNWFKZV. All of its
 * deduction behavior comes from BaseZhuangShiDeductionCalculator.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;


namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// With the NonShared policy, MEF builds a new instance for each import, so separate consumers
    /// never share one calculator object.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "MNWFKZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwfkzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region ICalculator 成员
        /// <summary>
        /// Passes the options and the result object unchanged to the base implementation and adds
        /// no logic of its own.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            base.DedcutCompoent(i, o);
        }

        public QiangMianMnwfkzvCalculator()
        {
        }



        #endregion
    }


}
