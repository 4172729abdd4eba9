/*
 * Computes the "VKGZVZ" quantity as the model report value times the area, both read through
 * Constant from a result made by CreateResult. The instance name decides whether the signed
 * product or its absolute value is stored, along with its description.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Options;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "VKGZVZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangVkgzvzCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var prop = CreateResult(o);
            double model_y,area;
            model_y = Constant.GetModelReport(prop);
            area = Constant.GetArea(prop);
            if (Constant.IsModelReportCreate(o.Instance.Name))
            {
                prop.Value = model_y*area;
                prop.Desc = Constant.GetPropertyValue(prop);


            }
            else if (Constant.IsReviseModelReport(o.Instance.Name))
            {
                // Names that pass IsReviseModelReport store the magnitude: model_y = -2 and area =
                // 3 give -6 on the create branch but 6 here. A name that matches neither check
                // leaves prop as CreateResult returned it.
                prop.Value = Math.Abs(model_y * area);
                prop.Desc = Constant.GetPropertyValue(prop);

            }
        }
    }
}
