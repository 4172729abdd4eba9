/*
 * Settable auto-layout data: a GouZaoZhu condition, and lists of GouZaoZhu sizes and GuoLiang,
 * YaDing and QuanLiang rules.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.AutoLayoutDatas;

namespace BriraLin.RAC.Core.Core.AutoLayoutManager
{
    public interface IAutoLayoutDataManager
    {
        GouZaoZhuConditionData GouZaoZhuCondition { get; set; }

        IList<GouZaoZhuSizeData> GouZaoZhuSizeDatas { get; set; }

        IList<GuoLiangChuangTaiRuleData> GuoLiangRuleDatas { get; set; }

        /// <summary>
        /// Uses the same data type as the GuoLiang rules.
        /// </summary>
        IList<GuoLiangChuangTaiRuleData> YaDingRuleDatas { get; set; }
        IList<QuanLiangRuleData> QuanLiangRuleDatas { get; set; }
    }
}
