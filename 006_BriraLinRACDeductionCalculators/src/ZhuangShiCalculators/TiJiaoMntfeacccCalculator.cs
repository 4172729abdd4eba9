namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// the materail ceramic tijiao deduction for curtain wall .
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTFEACCC, "MNTFEACCC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfeacccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members

        /// <summary>
        /// the implement of interface.
        /// </summary>
        /// <param name="i">options.</param>
        /// <param name="o">the results.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
        }
        #endregion
    }
}
