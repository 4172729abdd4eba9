/*
 * Filters MenChuang openings by size before deduction. For each opening that passes, it stores a
 * volume taken from a Boolean difference between RxmCYP.yrVX3a and the output geometry. Unlike the
 * plain list calculators, the candidates are not passed through kgotwq.txyto.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 门窗扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKMQV")]
    public class GouZaoZhuSkmqvCalculators : BaseZhuDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            // Each MenChuang instance from TruuO.YUt is kept only when IsDeductibleOpening accepts
            // it.
            return i.TruuO.YUt(ComponentType.MenChuang).Where(instance => IsDeductibleOpening(instance)).ToList();
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if (i.SkmQuyRpiJuqieiR.StwtU(i.kgotwq.VNft890_))
            {
                // The volume is the YultX of the difference solid divided by 1000.0, so 3000
                // becomes 3.0; it is stored in SkmQuyRpiJuqieiR only when StwtU returns true for
                // the key.
                var solid = i.IYki.NYftj(i.RxmCYP.yrVX3a, i.Output.RJFtE(), BriraLin.RvtWrapper.Core.DB.BooleanOperationsType.Difference);
                var volume = solid.YultX() / 1000.0;
                i.SkmQuyRpiJuqieiR.ayeyK(i.kgotwq.VNft890_, volume);
            }
        }

        /// <summary>
        /// Any opening whose 门窗是否部分嵌入墙 reads "否" passes at once. Otherwise the offset is 0.1 or 0,
        /// and a non-blank wall name replaces it with the wall thickness plus 0.6. Height plus
        /// offset must be at least 0.6 and width at least 0.3; for example, height 0.5 with offset
        /// 0.1 gives 0.6 and passes if the width is 0.3.
        /// </summary>
        private bool IsDeductibleOpening(ModelInstance instance)
        {
            if (instance.aXDJp("门窗是否部分嵌入墙")=="否")
            {
                return true;
            }

            double offset = instance.aXDJp("门窗所在的墙体是") == "是" ? 0.1 : 0;

            // The wall-name check runs after the 0.1 rule, so a named wall overrides that offset
            // entirely.
            if (string.IsNullOrWhiteSpace(instance["门窗所在墙体名称"].ToString()) == false)
            {
                offset = instance.aKDJp<double>("门窗所在墙体厚度") + 0.6;
            }

            return (instance.aHOZq<double>("门窗洞高度") + offset >= 0.6 && instance.aHOZq<double>("门窗洞宽度") >= 0.3);
        }
    }
}
