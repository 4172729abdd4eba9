/*
 * Registers a deduction calculator for Qiang key WQ1AFQZQS. It derives from BaseQiangCalculator
 * and hands all of its deduction work to that base class's HandlerQZ.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    #region QiangWq1AfqzqsCalculator

    /// <summary>
    /// QiangWq1AfqzqsCalculator
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "WQ1AFQZQS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangWq1AfqzqsCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // Passes the options and the output through unchanged, so whatever HandlerQZ writes
            // into o is the whole result, including any handling of a missing model instance.
            this.HandlerQZ(i, o);
        }
    }

    #endregion
}
