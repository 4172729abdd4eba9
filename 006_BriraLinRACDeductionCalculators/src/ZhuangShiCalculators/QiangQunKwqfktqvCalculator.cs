/*
 * Computes DEDUCT_VOLUME for KWQFKTQV components as the instance's own KJYTJ volume times its 铝条个数
 * count. It also records that count as UNIT_DK_COUNT and does not call the base calculator.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RAC.Core.DB.Component.Instances.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙群砌体框扣铝条体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), Core.DB.Component.Types.ComponentType.KWQFKTQV, "KWQFKTQV")]
    public class QiangQunKwqfktqvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var adapter = i.MyComponentInstance.GetAdapter() as DirectParamsAdapter;

            double volume;
            adapter.TryGetProperty(CommonCalculateParamNames.COMMON_PARAM_KJYTJ, out volume);

            // Read as an int under a literal name, unlike the double-valued properties looked up
            // by shared constants.
            adapter.TryGetProperty("铝条个数", out int count);

            o.Parameters[UNIT_DK_COUNT] = count;

            // For example, volume 0.02 and count 15 give 0.3.
            o.Parameters[DEDUCT_VOLUME] = volume * count;

        }
    }
}
