/*
 * For each layer not yet marked by GetGtjmZc, zeroes TiaoJinZuKuanShiFouYouJiaDaErHouBianHua and
 * stores one less than the end of the straight bar run in mxjPrepa1fs. It then marks the layer and
 * calls gangTaoGuBianHuaCheck. Under BarLayoutMode 0 the end is LinearLayOutEnd; otherwise it is
 * the first index after LanGanXiZhongShu, up to Lfucs0Count, where IsExistenceBar is true.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "TJMZC")]
    public class LanGanTjmzcCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGtjmZc(result, i) == 1)
                {
                    continue; // 判断是否显示过，若是则重新赋值
                }
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = 0;
                // 选插筋平直段，用到局部变量prolengthend（平直段尽头） 
                int prolengthend = 1;
                if (result.BarLayoutMode.Value == 0)
                {
                    prolengthend = result.LinearLayOutEnd.Value;
                }
                else
                {
                    for (int x = result.LanGanXiZhongShu.Value + 1; x <= result.Lfucs0Count.Value; x++)
                    {
                        // ZhuChengJinQuFenGeFangShi is read from layer 1 on every layer, so all
                        // layers search with the same value. When nothing matches, prolengthend
                        // stays 1 and mxjPrepa1fs gets 0.
                        if (ComponentHelper.IsExistenceBar(result, result.GetParam(ParamIdHelper.ZhuChengJinQuFenGeFangShi, 1).Value, x))
                        {
                            prolengthend = x;
                            break;
                        }
                    }
                }
                result.GetParam(ParamIdHelper.mxjPrepa1fs, i).Value = prolengthend - 1;
                ComponentHelper.SetGtjmZc(result, i, 1);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
