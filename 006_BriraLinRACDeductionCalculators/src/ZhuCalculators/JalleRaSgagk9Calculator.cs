/*
 * Deducts an area for the component exported as SGAGK9, taking it from a parameter or from the
 * SSDA0503 intermediate result for the same element, then stores and accumulates the rounded
 * remainder.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BV = BriraLin.RAC.Core.Calculate.PropertyAdapter.BuildingValueConstant;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Zhu, "SGAGK9")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class JalleRaSgagk9Calculator : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            try
            {
                var sgagk1return = this.DeductionService.GetInterResult("SSDA0503", i.BuildElementId);

                // A set BV.AnSgagkMj parameter overrides the lookup; only when it is null are the
                // two SSDA0503 areas summed, e.g. 3.2 + 0.8 = 4.0.
                var deductionObject = i.GetParameterFloat(BV.AnSgagkMj) ?? sgagk1return["deductionObjectArea"] + sgagk1return["deductionQtkgMjArea"];
                this.SetAttachValue(GetValueField(StringNumber.N1, StringNumber.N12), deductionObject);

                //扣减后的面积
                var deductionResult = Math.Round(i["deductionDetailArea"] - deductionObject, 3);
                // A detail area of 12.5 minus 4.0 stores 8.5, and a raw 10.3456 rounds to 10.346;
                // nothing clamps the value, so it can be negative.
                this.SetAttachValue(GetDeductionResult(StringNumber.N1, StringNumber.N12), deductionResult);

                o.AddResult("deductionObjectArea", deductionObject);
                o.AddResult("deductionObjectResult", deductionResult);
                o.ReturnDeductionValue += deductionResult;
            }
            catch (Exception ex)
            {
                AlbezaLogger.Error(ex, "JalleRaSgagk9Calculator");
                // Rethrows after logging so the caller still receives the original exception and
                // stack trace.
                throw;
            }
        }
    }
}
