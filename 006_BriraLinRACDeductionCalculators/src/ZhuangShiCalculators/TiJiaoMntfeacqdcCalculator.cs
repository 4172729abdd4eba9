/*
 * Adds a deduction result for one component type, and the class is exported as non-shared, so each
 * import gets its own instance. It reads two values and a component type from the deducted
 * component's property context. When the values are decimals and the type is a ComponentType, it
 * records their product under WALL_WJMJ, with a formula node that lists both factors.
 */
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.DB.Property;

    /// <summary>
    /// the materail ceramic brick tijiao deduction for common door.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MNTFEACQDC, "MNTFEACQDC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfeacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        #region IDeductionCalculator Members

        /// <summary>
        /// the implement of interface.
        /// </summary>
        /// <param name="i">options.</param>
        /// <param name="o">the results.</param>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        { 
            // The cast throws InvalidCastException if the options passed in are not
            // ProcessOptions.
            object mntfeacqdc1 = ((ProcessOptions)i).DedCompoentExtractAssistContext.DedCompoent.PropertyContext[PropertyName.MNTFEACQDC_1];
            object mntfeacqdc2 = ((ProcessOptions)i).DedCompoentExtractAssistContext.DedCompoent.PropertyContext[PropertyName.MNTFEACQDC_2];
            // This value is only type-checked below and takes no part in the result.
            object ig = ((ProcessOptions)i).DedCompoentExtractAssistContext.DedCompoent.PropertyContext[PropertyName.IG_WJLX];
            // A null or a boxed non-decimal (for example a double) fails this test, so nothing is
            // added.
            if (mntfeacqdc1 is decimal && mntfeacqdc2 is decimal && ig is ComponentType)
            {
                // Example: factors 1.5 and 2.0 store 3.0, and the formula's children keep 1.5 and
                // 2.0.
                this.AddResult(
                    PropertyName.WALL_WJMJ,
                    (decimal)mntfeacqdc1 * (decimal)mntfeacqdc2,
                    o,
                    FormulaHelper.CreateProperty(PropertyName.WALL_WJMJ, (decimal)mntfeacqdc1 * (decimal)mntfeacqdc2, new[]
                                                         {
                                                             FormulaHelper.CreateProperty(PropertyName.MNTFEACQDC_1, (decimal)mntfeacqdc1),
                                                             FormulaHelper.CreateProperty(PropertyName.MNTFEACQDC_2, (decimal)mntfeacqdc2)
                                                         }, null));
            }
        }
        #endregion
    }
}
