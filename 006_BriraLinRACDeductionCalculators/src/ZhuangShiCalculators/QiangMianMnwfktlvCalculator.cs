/*
 * Exports a deduction calculator for ComponentType.QiangMian under the key MNWFKTLV. It derives
 * from BaseZhuangShiDeductionCalculator.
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
    /// With the NonShared policy, MEF creates a new instance for each import instead of reusing
    /// one.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "MNWFKTLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwfktlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region ICalculator 成员

        /// <summary>
        /// The class declares no DedcutCompoent override, so calls reach
        /// BaseZhuangShiDeductionCalculator's version directly.
        /// </summary>
        public QiangMianMnwfktlvCalculator()
        {
        }




        #endregion
    }


}
