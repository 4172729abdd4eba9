/*
 * Keeps one set of automatic-layout rule data behind IAutoLayoutDataManager, and callers read or
 * replace each part through its property; because a getter returns the stored list itself, items a
 * caller adds to that list are seen by every later reader.
 */
using System.Collections.Generic;

using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.AutoLayoutManager;

namespace BriraLin.RAC.Impl.DataManager.AutoLayoutManager
{
    /// <summary>
    /// Holds the rule sets for automatic column and beam placement. The properties are plain
    /// holders, nothing is copied or checked; the rule lists start empty, the condition stays null until assigned.
    /// </summary>
    public class AutoLayoutDataManager : IAutoLayoutDataManager
    {
        private GouZaoZhuConditionData _gouZaoZhuCondtion;
        private IList<GouZaoZhuSizeData> _gouZaoZhuSizeDatas;

        private IList<GuoLiangChuangTaiRuleData> _guoLiangRuleDatas;
        /// <summary>
        /// Same element type as _guoLiangRuleDatas, so these two lists are kept apart only by which
        /// property a caller uses, GuoLiangRuleDatas or YaDingRuleDatas.
        /// </summary>
        private IList<GuoLiangChuangTaiRuleData> _yadingRuleDatas;

        private IList<QuanLiangRuleData> _quanLiangRuleDatas;

        public AutoLayoutDataManager()
        {
            // The setters accept null, so setting a list to null after construction makes later
            // reads return null instead of an empty list.
            _gouZaoZhuSizeDatas = new List<GouZaoZhuSizeData>();
            _guoLiangRuleDatas = new List<GuoLiangChuangTaiRuleData>();
            _yadingRuleDatas = new List<GuoLiangChuangTaiRuleData>();
            _quanLiangRuleDatas = new List<QuanLiangRuleData>();
        }

        public GouZaoZhuConditionData GouZaoZhuCondition
        {
            get {return _gouZaoZhuCondtion;}
            set { _gouZaoZhuCondtion = value;}
        }

        public IList<GouZaoZhuSizeData> GouZaoZhuSizeDatas
        {
            get { return _gouZaoZhuSizeDatas; }
            set { _gouZaoZhuSizeDatas = value; }
        }

        public IList<GuoLiangChuangTaiRuleData> GuoLiangRuleDatas
        {
            get {return _guoLiangRuleDatas;}
            set { _guoLiangRuleDatas = value;}
        }

        public IList<GuoLiangChuangTaiRuleData> YaDingRuleDatas
        {
            get { return _yadingRuleDatas;}
            set {_yadingRuleDatas = value;}
        }

        public IList<QuanLiangRuleData> QuanLiangRuleDatas
        {
            get { return _quanLiangRuleDatas; }
            set { _quanLiangRuleDatas = value; }
        }
    }
}
