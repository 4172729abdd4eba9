/*
 * Exports a deduction calculator for ComponentType.QiangMian under the key MNWFKLTV. It derives
 * from BaseDeductionCalculator rather than BaseZhuangShiDeductionCalculator, and it inherits
 * everything from that base.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "MNWFKLTV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMnwfkltvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        #region ICalculator 成员

        /// <summary>
        /// The public parameterless constructor is what lets MEF create the part.
        /// </summary>
        public QiangMianMnwfkltvCalculator()
        {
        }

        #endregion
    }


}
