/*
 * For each layer whose GetGCgzgBianHuaStatus flag is not 1, zeroes
 * TiaoJinZuKuanShiFouYouJiaDaErHouBianHua and sets QiangShenXiecha from a formula chosen by the
 * layer's CaiGuGongSiYongGuTiCheng value. It then writes 2 through SetGuJinZhanWeiNum and marks
 * the layer. It makes no gangTaoGuBianHuaCheck call.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
namespace BriraLin.RAC.InitializationCalculators.LanGanFuShouCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.LanGanFuShou, "CGGS")]
    public class LanGanCggsCalculator : LanGanFuShouCommonCalculators, IInitializationCalculator
    {
        #region IInitializationCalculator 成员
        public InterResult Calculate(CalculatorOptions c)
        {
            InterResult result = new InterResult(c.InResult);
            for (int i = 1; i <= result.LanGanLayersCount; i++)
            {
                if (ComponentHelper.GetGCgzgBianHuaStatus(result, i) == 1)
                {
                    continue; // 判断是否显示过，若是则重新赋值
                }
                result.GetParam(ParamIdHelper.TiaoJinZuKuanShiFouYouJiaDaErHouBianHua, i).Value = 0;
                // The selector is only read, so QiangShenXiecha is the only param the switch
                // changes.
                int contiParamID = result.GetParam(ParamIdHelper.CaiGuGongSiYongGuTiCheng, i).Value;
                // 墙身斜插筋
                switch (contiParamID)
                {
                    // Every case but 0 starts from TiKeDanGengNeiJingGao minus HouDu: 1 adds 50, 2
                    // adds CeRenShouCaiShenChangDu, 3 adds four times dTiaojinZhijing, and any
                    // other value adds nothing. E.g., 1200 and 200 with selector 3 and diameter 12
                    // give 1048.
                    case 0: result.GetParam(ParamIdHelper.QiangShenXiecha, i).Value = 0; break;
                    case 1: result.GetParam(ParamIdHelper.QiangShenXiecha, i).Value =
                        result.GetParam(ParamIdHelper.TiKeDanGengNeiJingGao, i).Value -
                        result.GetParam(ParamIdHelper.HouDu, i).Value + 50;
                        break;
                    case 2: result.GetParam(ParamIdHelper.QiangShenXiecha, i).Value =
                             result.GetParam(ParamIdHelper.TiKeDanGengNeiJingGao, i).Value -
                        result.GetParam(ParamIdHelper.HouDu, i).Value +
                        result.GetParam(ParamIdHelper.CeRenShouCaiShenChangDu, i).Value;
                        break;
                    case 3: result.GetParam(ParamIdHelper.QiangShenXiecha, i).Value =
                        result.GetParam(ParamIdHelper.TiKeDanGengNeiJingGao, i).Value -
                        result.GetParam(ParamIdHelper.HouDu, i).Value + 4 *
                        result.GetParam(ParamIdHelper.dTiaojinZhijing, i).Value;
                        break;
                    default:
                        result.GetParam(ParamIdHelper.QiangShenXiecha, i).Value =
                        result.GetParam(ParamIdHelper.TiKeDanGengNeiJingGao, i).Value -
                        result.GetParam(ParamIdHelper.HouDu, i).Value;
                        break;
                }
                // 设置箍筋占位个数
                ComponentHelper.SetGuJinZhanWeiNum(result, i, 2);
                // The count of 2 is written for every processed layer whatever the selector was.
                // The status flag is set last, so a later run over this result skips the layer.
                ComponentHelper.SetGCgzgBianHuaStatus(result, i, 1);
            }
            return result;
        }
        #endregion
    }
}
