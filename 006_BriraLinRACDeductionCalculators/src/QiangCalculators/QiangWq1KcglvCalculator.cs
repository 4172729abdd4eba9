/*
 * Registers a deduction calculator for Qiang key WQ1KCGLV. It derives from BaseQiangCalculator and
 * delegates all of its deduction work to that base class's HandlerGlass.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1KcglvCalculator

    /// <summary>
    /// QiangWq1KcglvCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1KCGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1KcglvCalculator : BaseQiangCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Options and output go in unchanged, so the result depends entirely on what
            // HandlerGlass writes into o.
            this.HandlerGlass(i, o);
        }
    }

    #endregion
}
