/*
 * For each LanGan layer not yet flagged by GetGTiaoJinZuWeiZhi, sets
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua to the largest value among the params whose ids are
 * listed in c.ParamIds. It then sets the flag to 1 and calls gangTaoGuBianHuaCheck for that layer.
 * Layers run from 1 through LanGanLayersCount, and the flag makes later runs over the same result
 * skip the layer.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "BCCMSlg")]
    public class LanGanBccmslgCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGTiaoJinZuWeiZhi(result, i) == 1)
                {
                    continue;
                }
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = 0;
                // 箍筋长度
                int maxValue = -1;
                // The maximum is taken over the listed params of layer i, starting from -1, so
                // values 3, 7 and 5 give 7, while an empty c.ParamIds list leaves -1 in the param.
                for (int j = 0; j < c.ParamIds.Count; j++)
                {
                    if (result.GetParam(c.ParamIds[j], i).Value > maxValue)
                    {
                        maxValue = result.GetParam(c.ParamIds[j], i).Value;
                    }
                }
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = maxValue;
                ComponentHelper.SetGTiaoJinZuWeiZhi(result, i, 1);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
