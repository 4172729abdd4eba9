/*
 * Wraps one QuantityRuleItem as a selectable tree node for the rule screens. ItemId, ItemName,
 * Material, Position and ComponentName read and write the item, while RuleExplain, IsQd and
 * IsChanged are stored on this object. Setters compare first, write, then raise a change
 * notification, so equal values raise nothing. ID, RuleIndex, MajorName and Explain are read-only
 * values derived from the others and raise no notification of their own.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.CalculateRuleModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    public partial class DeductionRuleData : BriraLin.RAC.UserInterfaces.Common.SelectableTreeNode
    {

        #region 属性
        /// <summary>
        /// Set only by the constructor. Every pass-through property dereferences it, so it must be
        /// non-null before they are used.
        /// </summary>
        public QuantityRuleItem QtyItem { get; private set; }

        /// <summary>
        /// The rule's explanation (RuleExplain).
        /// </summary>
        private string ruleExplain;
        private bool isQd;
        private bool isChanged;
        /// <summary>
        /// Keeps the passed item itself. A null argument makes the pass-through properties throw on
        /// first use.
        /// </summary>
        public DeductionRuleData(QuantityRuleItem tmDeductionRuleItem)
        {
            this.QtyItem = tmDeductionRuleItem;
        }
        /// <summary>
        /// Leaves QtyItem null with no way to set it afterwards, so only the locally stored
        /// properties are usable.
        /// </summary>
        public DeductionRuleData()
        {

        }

        /// <summary>
        /// What the rule's quantities are taken for.
        /// </summary>
        public CalculateProfile CalculateProfile { get; set; }

        /// <summary>
        /// How the rule's quantities are calculated.
        /// </summary>
        public CalculationType CalculationType { get; set; }
        /// <summary>
        /// Compares ints, so setting the current id again neither writes nor notifies.
        /// </summary>
        public int ItemId
        {
            get
            {
                return this.QtyItem.Id;
            }
            set
            {
                if (this.QtyItem.Id != value)
                {
                    this.QtyItem.Id = value;
                    OnPropertyChanged(() => this.ItemId);
                }
            }
        }

        public string ItemName
        {
            get
            {
                return this.QtyItem.Name;
            }
            set
            {
                if (this.QtyItem.Name != value)
                {
                    this.QtyItem.Name = value;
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

        /// <summary>
        /// Maps to the item's PlanePos, but the notification carries the name Position, which is
        /// the name bindings use.
        /// </summary>
        public string Position
        {
            get
            {
                return this.QtyItem.PlanePos;
            }
            set
            {
                if (this.QtyItem.PlanePos != value)
                {
                    this.QtyItem.PlanePos = value;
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
        /// Plain auto-property with no notification, so replacing the list does not refresh
        /// bindings to RuleIndex.
        /// </summary>
        public IList<int> Indexes
        {
            get; set;
        }
        public string RuleExplain
        {
            get
            {
                return this.ruleExplain;
            }
            set
            {
                if (this.ruleExplain != value)
                {
                    this.ruleExplain = value;
                    OnPropertyChanged(() => this.RuleExplain);
                }
            }
        }

        /// <summary>
        /// Stored only on this object; it never reaches QtyItem.
        /// </summary>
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
        /// Kept on this object only. Setting ItemName or the other pass-through properties does not
        /// set it.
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


        /// <summary>
        /// The rule's id (Id) as the rule screens' trees name it.
        /// </summary>
        public string ID
        {
            // Text form of Id, which is a different member from ItemId (QtyItem.Id).
            get { return this.Id.ToString(); }
        }

        /// <summary>
        /// The rule's place in its list: its first index.
        /// </summary>
        public int RuleIndex
        {
            // Example: Indexes [3, 7] gives 3. A null or empty list gives 0, the same result as a
            // list whose first index is 0.
            get { return this.Indexes != null && this.Indexes.Count > 0 ? this.Indexes[0] : 0; }
        }

        /// <summary>
        /// The group the rule is listed under (its component's) and the group's name.
        /// </summary>
        public long Cycle { get; set; }

        /// <summary>
        /// Alias of ComponentName. A change raises only ComponentName, so views bound to MajorName
        /// refresh only when they re-read.
        /// </summary>
        public string MajorName
        {
            get { return this.ComponentName; }
        }

        /// <summary>
        /// Alias of RuleExplain. Like MajorName, it gets no notification under its own name.
        /// </summary>
        public string Explain
        {
            get { return this.RuleExplain; }
        }

    }
    #endregion
}
