/*
 * One selectable entry in a rule list, pairing a numeric Id with a display name and a selection
 * flag. InitListBox creates these with Id and DedRuleItemName set, leaving IsSelect false.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Controls.Primitives;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.Core;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.ViewModels
{
    public class SelectRuleItem : NotificationObject
    {
        /// <summary>
        /// 标识号
        /// </summary>
        int _id;
        /// <summary>
        /// Set once at creation. Its meaning depends on which profile list the item belongs to.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        bool _isSelect;
        /// <summary>
        /// Unlike DedRuleItemName, this raises no PropertyChanged, so values assigned in code are
        /// not pushed to bound controls.
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return _isSelect;
            }
            set
            {
                _isSelect = value;

            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        string _dedRuleItemName;
        public string DedRuleItemName
        {
            get
            {
                return _dedRuleItemName;
            }
            set
            {
                _dedRuleItemName = value;
                RaisePropertyChanged(() => DedRuleItemName);
            }
        }
    }
}
