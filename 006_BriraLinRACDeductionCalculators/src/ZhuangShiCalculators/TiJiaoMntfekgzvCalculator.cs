namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// tijiao krownwall according to material ceramic brick for wall window.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTFEKGZV, "MNTFEKGZV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfekgzvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
