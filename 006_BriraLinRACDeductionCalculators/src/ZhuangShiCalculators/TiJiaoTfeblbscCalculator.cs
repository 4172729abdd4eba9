namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;

    /// <summary>
    /// the ti jiao calculator of tifen for not height block screed.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TFEBLBSC, "TFEBLBSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoTfeblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members

        /// <summary>
        /// the implement of interface.
        /// </summary>
        /// <param name="i">options.</param>
        /// <param name="o">the results.</param>
        public override void DedcutCompoent(CalculatorOptions i, BriraLin.RAC.Core.DB.Property.InterResult o)
        {
        }
        #endregion
    }
}
