/*
 * For each layer not yet marked by GetGbjmZc, zeroes TiaoJinZuKuanShiFouYouJiaDaErHouBianHua and
 * finds the end of the straight bar run. It stores one less than that end in mxjPrevs1fs, then
 * marks the layer and calls gangTaoGuBianHuaCheck. With BarLayoutMode 0 the end is
 * LinearLayOutEnd. Otherwise it is the first index after LanGanXiZhongShu, up to Lfucs0Count, for
 * which IsExistenceBar is true.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "BJMZC")]
    public class LanGanBjmzcCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGbjmZc(result, i) == 1)
                {
                    continue; // 判断是否显示过，若是则重新赋值
                }
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = 0;
                // 选插筋平直段，用到局部变量prolengthend（平直段尽头） 
                int prolengthend = 1;
                // prolengthend stays 1 when the search finds no bar, so mxjPrevs1fs becomes 0;
                // e.g., LanGanXiZhongShu 2 with the first bar at index 5 gives 4.
                if (result.BarLayoutMode.Value == 0)
                {
                    prolengthend = result.LinearLayOutEnd.Value;
                }
                else
                {
                    for (int x = result.LanGanXiZhongShu.Value + 1; x <= result.Lfucs0Count.Value; x++)
                    {
                        // The search uses this layer's own ZhuChengJinQuFenGeFangShi value, so
                        // layers with different values can end at different indices.
                        if (ComponentHelper.IsExistenceBar(result, result.GetParam(ParamIdHelper.ZhuChengJinQuFenGeFangShi, i).Value, x))
                        {
                            prolengthend = x;
                            break;
                        }
                    }

                }
                result.GetParam(ParamIdHelper.mxjPrevs1fs, i).Value = prolengthend - 1;
                ComponentHelper.SetGbjmZc(result, i, 1);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
