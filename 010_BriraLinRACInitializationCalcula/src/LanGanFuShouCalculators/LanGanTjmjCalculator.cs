/*
 * For each layer whose GetGUOpUSetVal flag is not 1, clears a pending GBaoHuFangFu mark with
 * GBaoHuCengHouDuFlag and zeroes GaiJinTouWeiZhibianhua. It replaces
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua with what UpdateTjmjNetFormula returns for its old value
 * and the layer index. The flag is then set to 1 and gangTaoGuBianHuaCheck runs, so later passes
 * over the same result skip the layer.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "TJMJ")]
    public class LanGanTjmjCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGUOpUSetVal(result, i) == 1)
                {
                    continue; // 若已显示过
                }
                if (ComponentHelper.GetGBaoHuFangFu(result, i) == 1)
                { // 若保护层封顶过，则gBaoHuCengHouDuFlag设置为0
                    ComponentHelper.SetGBaoHuCengHouDuFlag(result, 0);
                    ComponentHelper.SetGBaoHuFangFu(result, 0);
                }
                result.GetParam(ParamIdHelper.GaiJinTouWeiZhibianhua, i).Value = 0;
                // 判断是端面封边还是延伸封边
                var paramValue = result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value;
                // The old value is captured in paramValue before this write, so the formula sees
                // it as it stood before this step.
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = this.UpdateTjmjNetFormula(result, paramValue, i);
                // 设置重新显示过
                ComponentHelper.SetGUOpUSetVal(result, i, 1);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
