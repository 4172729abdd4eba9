/*
 * Filters MenShan doors before deduction. The height and width limits come from
 * kgotwq.GBpR8.SkmtjvMtgdte, and the thickness limit comes from kgotwq.GBpR8.zhu_sumyhdde.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱 - 门体结构扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKMTJV")]
    public class GouZaoZhuSkmtjvCalculators : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Each MenShan instance from TruuO.YUt is kept only when IsDeductibleDoor accepts it.
            return i.TruuO.YUt(ComponentType.MenShan).Where(instance => IsDeductibleDoor(instance)).ToList();
        }

        private bool IsDeductibleDoor(ModelInstance instance)
        {
            // A door not partly embedded, that is one whose 门是否部分嵌入墙 reads "否", is kept without
            // any size test.
            if (instance.aXDJp("门是否部分嵌入墙") == "否")
                return true;
            double offset = 0;

            if (instance.aXDJp("门所在的墙体是")=="是")
            {
                offset = 0.1;
            }
            // Because this check runs last, a non-blank wall name replaces the 0.1 offset with the
            // wall thickness plus 0.6.
            if (string.IsNullOrWhiteSpace(instance["门所在墙体名称"].ToString()) == false)
            {
                offset = instance.aKDJp<double>("门所在墙体厚度") + 0.6;
            }
            double height = instance.aHOZq<double>("门洞高度") + offset;
            var thickness = instance.aHOZq<double>("门厚度");
            var width = instance.aHOZq<double>("门洞宽度");
            // All three tests must hold. For example, a 2.0 height with a 0.1 offset gives 2.1,
            // which is compared against SkmtjvMtgdte just as the width is.
            return (height >= kgotwq.GBpR8.SkmtjvMtgdte && (thickness >= kgotwq.GBpR8.zhu_sumyhdde && width >= kgotwq.GBpR8.SkmtjvMtgdte));
        }
    }
}
