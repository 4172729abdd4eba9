/*
 * Runs the inherited deduction only for components whose code passes the pattern check below. Any
 * other code leaves the result untouched.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    //现浇楼梯-支撑
    //NQ1AAZQS

    //坡道支撑
    //NQ1AAZQS
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1AAZQS")]
    public class QiangNq1AazqsCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        // 计算要扣减的体积
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = o.Component;
            // A code must start with 1001 and two letters or digits. It must end with 1103, 1203,
            // 1303 or 133603 followed by 10, or with 1401 or 1402 followed by 3A or 3B. For
            // example 1001AB110310 passes and 1001AB110320 fails.
            var regex = new System.Text.RegularExpressions.Regex("^1001[a-zA-Z0-9]{2}((1103|1203|1303|133603)10|(1401|1402)3(A|B))$");
            if (!regex.IsMatch(component.Code)) return;
            // Only reached on a match, so the base deduction never sees other codes.
            base.DedcutCompoent(i, o);
        }
    }
}
