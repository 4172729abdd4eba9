/*
 * For each layer whose GetGUOpUSetVal flag is not 1, clears a pending GBaoHuFangFu mark along with
 * GBaoHuCengHouDuFlag and zeroes GaiJinTouWeiZhibianhua. It stores UpdateHameValue's result in
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, then sets the flag and calls gangTaoGuBianHuaCheck, so
 * a later pass over the same result skips the layer.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "TCMJ")]
    public class LanGanTcmjCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGUOpUSetVal(result, i) == 1)
                { // 若已显示过
                    continue;
                }
                if (ComponentHelper.GetGBaoHuFangFu(result, i) == 1)
                { // 若保护层封顶过，则gBaoHuCengHouDuFlag设置为0
                    ComponentHelper.SetGBaoHuCengHouDuFlag(result, 0);
                    ComponentHelper.SetGBaoHuFangFu(result, 0);
                }
                result.GetParam(ParamIdHelper.GaiJinTouWeiZhibianhua, i).Value = 0;
                // UpdateHameValue gets only the result, not the layer index or the old value, so
                // the value it returns depends on the result's current state alone.
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = this.UpdateHameValue(result);
                // 设置重新显示过
                ComponentHelper.SetGUOpUSetVal(result, i, 1);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
