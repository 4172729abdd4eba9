using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Rules;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// Wraps one QuantityRuleItem for binding. The rule fields pass through to the item, while
    /// IsQd, IsChanged and Indexes live only on this wrapper.
    /// </summary>
    public class DeductionRuleData : NotificationObject
    {

        #region 属性
        /// <summary>
        /// Set only by the constructor. With the parameterless constructor it stays null, and every
        /// property reading QtyItem then throws NullReferenceException.
        /// </summary>
        public QuantityRuleItem QtyItem { get; private set; }

        /// <summary>
        /// Not read by RuleExplain, which goes to QtyItem. This field keeps its default null.
        /// </summary>
        private string ruleExplain;
        private bool isQd;
        private bool isChanged;
        public DeductionRuleData(QuantityRuleItem tmDeductionRuleItem)
        {
            this.QtyItem = tmDeductionRuleItem;
        }
        public DeductionRuleData()
        {

        }
        public int ItemId
        {
            get
            {
                return this.QtyItem.ItemId;
            }
            set
            {
                if (this.QtyItem.ItemId != value)
                {
                    this.QtyItem.ItemId = value;
                    OnPropertyChanged(() => this.ItemId);
                }
            }
        }

        public string ItemName
        {
            get
            {
                return this.QtyItem.ItemName;
            }
            set
            {
                if (this.QtyItem.ItemName != value)
                {
                    this.QtyItem.ItemName = value;
                    OnPropertyChanged(() => this.ItemName);
                }
            }
        }

        public string Material
        {
            get
            {
                return this.QtyItem.Material;
            }
            set
            {
                if (this.QtyItem.Material != value)
                {
                    this.QtyItem.Material = value;
                    OnPropertyChanged(() => this.Material);
                }
            }
        }

        public string Position
        {
            get
            {
                return this.QtyItem.Position;
            }
            set
            {
                if (this.QtyItem.Position != value)
                {
                    this.QtyItem.Position = value;
                    OnPropertyChanged(() => this.Position);
                }
            }
        }

        public string ComponentName
        {
            get
            {
                return this.QtyItem.ComponentName;
            }
            set
            {
                if (this.QtyItem.ComponentName != value)
                {
                    this.QtyItem.ComponentName = value;
                    OnPropertyChanged(() => this.ComponentName);
                }
            }
        }
        /// <summary>
        /// A plain auto-property with no notification. It stays null until assigned, and changing
        /// it does not update bindings.
        /// </summary>
        public IList<int> Indexes
        {
            get; set;
        }
        public string RuleExplain
        {
            get
            {
                return this.QtyItem.RuleExplain;
            }
            set
            {
                if (this.QtyItem.RuleExplain != value)
                {
                    this.QtyItem.RuleExplain = value;
                    OnPropertyChanged(() => this.RuleExplain);
                }
            }
        }

        public bool IsQd
        {
            get { return isQd; }
            set
            {
                if (isQd != value)
                {
                    isQd = value;
                    OnPropertyChanged(() => this.IsQd);
                }
            }
        }
        /// <summary>
        /// Tracks edits only on this wrapper. Setting record fields through the properties above
        /// does not set it, so callers must raise it themselves.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
            set
            {
                if (isChanged != value)
                {
                    isChanged = value;
                    OnPropertyChanged(() => this.IsChanged);
                }
            }
        }

    }
    #endregion
}
