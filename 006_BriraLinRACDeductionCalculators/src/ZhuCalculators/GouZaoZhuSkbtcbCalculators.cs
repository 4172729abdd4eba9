/*
 * Takes a Boolean difference between THXlW7.UItKX7 and the output geometry. It then scales that
 * solid's YultX measure down by 1000 and stores the result under kgotwq.VNft890_. When StwtU
 * returns false for that key, nothing is computed.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// 构造柱[砼] - 砂浆砌筑钢筋砼变电层扣减
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.GouZaoZhu, "SKBTCB")]
    public class GouZaoZhuSkbtcbCalculators : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // The guard keeps the Boolean operation from running when StwtU returns false for the
            // key, leaving SkbtLubQjKujkT untouched.
            if (i.SkbtLubQjKujkT.StwtU(i.kgotwq.VNft890_))
            {
                var solid = i.IYki.NYftj(i.THXlW7.UItKX7, i.Output.RJFtE(), BriraLin.RvtWrapper.Core.DB.BooleanOperationsType.Difference);
                // The divisor 1000.0 keeps the division floating point; a YultX of 2500 gives 2.5.
                var volume = solid.YultX() / 1000.0;
                i.SkbtLubQjKujkT.ayeyK(i.kgotwq.VNft890_, volume);
            }
        }
    }
}
