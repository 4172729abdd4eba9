/*
 * Wraps DeductionRuleData for binding. The constructor gives the text fields empty values and
 * OtherSegs a new empty collection, then records the list mode in IsQd. When initialization data
 * is given, _init copies that data's fields over those defaults. ForDeduction is not set here.
 */
using System;
using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent.ViewModels
{
    /// <summary>
    /// 用于绑定和交互的视图
    /// </summary>
    public class DeductionRule : DeductionRuleData
    {
        /// <summary>
        /// 是否已删除
        /// </summary>
        private bool _isDeleted;

        /// <summary>
        /// 是否是清单模式
        /// </summary>
        public bool IsQd { get; private set; }

        /// <summary>
        /// 扣减规则项
        /// </summary>
        public BriraLin.RAC.Core.DB.Rules.DeductionRuleItem ForDeduction { get; set; }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="isqd"></param>
        /// <param name="initdata"></param>
        public DeductionRule(bool isqd, DeductionRuleData initdata)
        {
            // Empty strings instead of null give the bound text fields a value when no initdata is
            // passed.
            this.Index = "";
            this.SegName1 = "";
            this.OtherSegs = new ObservableCollection<string>();
            this.RuleDesc = "";
            this.CalcRuleName = "";
            this.SegName2 = "";
            this.IsQd = isqd;
            // A null initdata leaves only these defaults set; Id, FeatureId and the other copied
            // fields are not touched.
            if (initdata != null)
            {
                _init(initdata);
            }
        }

        /// <summary>
        /// 获取初始值
        /// </summary>
        /// <param name="initdata"></param>
        private void _init(DeductionRuleData initdata)
        {
            // Copies field by field, so the empty defaults are replaced by whatever initdata
            // holds. IsQd and ForDeduction are not part of the copy, so IsQd keeps the constructor
            // argument.
            this.Id = initdata.Id;
            this.CalculateRuleId = initdata.CalculateRuleId;
            this.FeatureId = initdata.FeatureId;
            this.AreaType = initdata.AreaType;
            this.SegName1 = initdata.SegName1;
            this.SegName2 = initdata.SegName2;
            this.SourceType = initdata.SourceType;
            this.Direction = initdata.Direction;
            this.Index = initdata.Index;
            this.OtherSegs = initdata.OtherSegs;
            this.Condition = initdata.Condition;
            this.IsContainPartPort = initdata.IsContainPartPort;
            this.Precondition = initdata.Precondition;
            this.RuleDesc = initdata.RuleDesc;
            this.CalcRuleName = initdata.CalcRuleName;
        }
    }
}
