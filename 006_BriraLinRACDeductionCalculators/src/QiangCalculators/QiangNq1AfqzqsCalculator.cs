/*
 * Filters components by code and hands the matching ones to the BaseQiangCalculator deduction.
 * Codes that fail the pattern return at once, so this calculator adds nothing for them.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgServiceElements;
using Xbim.Ifc2x3.SharedComponentElements;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    //直线楼梯-支撑-3型钢  
    //NQ1AFQZQS
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1AFQZQS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1AfqzqsCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        // 计算要扣减的体积
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = o.Component;
            // A code needs 1001, two letters or digits, one of 1101, 1201, 1301 or 133602, then a
            // suffix of 3A, 3B, 4, 5, 6 or 30. For example 1001A1120130 passes through the 30
            // branch, while 1001A1120131 fails because of its trailing 1.
            var regex = new System.Text.RegularExpressions.Regex("^1001[a-zA-Z0-9]{2}(1101|1201|1301|133602)(3A|3B|4|5|6|30)$");
            if (!regex.IsMatch(component.Code)) return;
            // Every check happens before this call, so the base logic only receives codes in the
            // allowed family.
            base.DedcutCompoent(i, o);
        }
    }
}
