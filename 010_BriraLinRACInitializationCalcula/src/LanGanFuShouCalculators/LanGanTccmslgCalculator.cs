/*
 * For each layer not flagged by GetGTiaoJinZuWeiZhi, zeroes
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua and stores a GetTJingZuZhuangGuJinCD length in
 * GanEZuZhuangGuJinZongChangDu. It then flags the layer and calls gangTaoGuBianHuaCheck. c.BLayout
 * picks the call: 1 passes true as the first flag, while 0, 2 and any other value pass all false.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "TCCMSlg")]
    public class LanGanTccmslgCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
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
                // 套箍长度
                switch (c.BLayout)
                {
                    case 0:
                    case 2:
                        // The mask keeps only the low eight bits, so e.g. a value of 0x0100 passes
                        // the test and 0x0001 does not.
                        if ((result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value & 0x00FF) == 0)
                        {
                            // GetTJingZuZhuangGuJinCD gets no layer index, so the arguments give
                            // every layer the same request.
                            result.GetParam(ParamIdHelper.GanEZuZhuangGuJinZongChangDu, i).Value =
                                ComponentHelper.GetTJingZuZhuangGuJinCD(result, false, false, false, false, false, false);
                        }
                        break;
                    case 1:
                        if ((result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value & 0x00FF) == 0)
                        {
                            result.GetParam(ParamIdHelper.GanEZuZhuangGuJinZongChangDu, i).Value =
                                ComponentHelper.GetTJingZuZhuangGuJinCD(result, true, false, false, false, false, false);
                        }
                        break;
                    // Any layout other than 0, 1 or 2 writes the length without the mask test.
                    default:
                        result.GetParam(ParamIdHelper.GanEZuZhuangGuJinZongChangDu, i).Value =
                                ComponentHelper.GetTJingZuZhuangGuJinCD(result, false, false, false, false, false, false);
                        break;
                }
                ComponentHelper.SetGTiaoJinZuWeiZhi(result, i, 1);
                gangTaoGuBianHuaCheck(result, i); // 设置全部钢筋都要变化，所以最后都要变化一下
            }
            return result;
        }
        #endregion
    }
}
