/*
 * Runs the BaseQiangCalculator deduction for matching codes, then converts the result into a
 * per-height figure. It picks a height from the component's H or WBFW properties and may subtract
 * face areas of other components when the order type matches fixed group values. The quotient is
 * recorded as a subtraction deduction and becomes the final value.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Report;
using BriraLin.RAC.Core.DB.Report.Datas;
using Phoenix.Geometry.Xbim;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Xbim.Ifc2x3.Extensions;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    // NQ1KCGLV
    // 工程量计算：层高大于5米墙柱计算公式
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Unit_HVAC, "NQ1KCGLV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNq1KcglvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        // 计算要扣减的体积
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var component = o.Component;
            // Matches 1001, two letters or digits, then C or R followed by a digit from 3 to 9,
            // then 30. For example 1001ABR530 passes and 1001ABR230 fails.
            var regex = new System.Text.RegularExpressions.Regex("^1001[a-zA-Z0-9]{2}(C|[R][3-9])(30)$");
            if (!regex.IsMatch(component.Code)) return;
            base.DedcutCompoent(i, o);

            // The default of 5000 is used when no property reaches 5000, so the divisor below is
            // never under 5000 and never zero.
            var height = 5000;
            foreach (var property in component.ComponentPropertyValues)
            {
                if (property.Property.Type.Code != "H" && property.Property.Type.Code != "WBFW")
                    continue;

                var value = (double)InterResult.GetDoubleValue(property);
                // Only the first H or WBFW value of at least 5000 is used; smaller values are
                // ignored. The int cast truncates, so 5600.7 becomes 5600.
                if (value >= 5000.0F)
                {
                    height = (int)value;
                    break;
                }
            }

            //获取阳台联系梁的工程量
            var deductValue = 0.0;
            // If the order type is not an OrderType, the cast gives null, and deductValue stays 0.
            var orderTypeWork = i.Order.Type as OrderType;
            if (orderTypeWork != null && "科目".Equals(orderTypeWork.Group1) && "1C1S6T".Equals(orderTypeWork.Group2) &&
                orderTypeWork.SingleComponents.Contains(ComponentType.Unit_HMJ_Struc))
            {
                var components = i.GetNewModelComponents("1001030030");
                // Each entry is the summed area of all faces built from that component's first
                // element.
                var values = components.Select(x => i.Workspace.GeometryService.Get3DPolygonalFacesBodyByComponent(x.Elements.First().ToModelInstance()).Sum(item => item.CalculateArea()))
                    .ToList();
                deductValue = inner_sum(values);
            }

            // Subtracts before dividing. For example, with FinalSmallValue 12, deductValue 2 and
            // height 5000, the result is (12 - 2) / 5000 * 1000 = 2.
            var deductionValue = ((double)o.FinalSmallValue - deductValue) / height * 1000;
            var deduction = new Deduction(component);
            deduction.AddItem(height, deductionValue.ToString("0.#####"), DeductionOperation.Subtract);

            o.Deductions.Add(deduction);
            o.FinalValue = ParseDoubleString(deductionValue, 3);
        }
    }
}
