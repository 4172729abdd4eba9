/*
 * Computes the "VCG" value for a column-body component as M1Thick times Length, both read from the
 * element found by the main component's Id. Nothing is added when the length fails IsBigThanZero,
 * so callers get a result without a "VCG" entry rather than a zero.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.ColBody, "VCG")]
    public class ZhuMaoVcgCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions c)
        {
            var result = new InterResult();

            var element = RACDoc.GetElement(c.MainComponent.Id);
            double length = element.ParamValueDouble(ComponentParam.Length);
            bool isLegalLength = length.IsBigThanZero();

            //得到暗柱混凝土体积
            if (isLegalLength)//如果长度合法，不用增量计算
            {
                var thickness = element.ParamValueDouble(ComponentParam.M1Thick);
                // Thickness 0.2 and length 3 give 0.6 before GlomerateValue. Width and height are
                // not used here.
                result.DoubleValues.Add("VCG", GlomerateValue(thickness * length));
            }

            return result;
        }
    }

}
