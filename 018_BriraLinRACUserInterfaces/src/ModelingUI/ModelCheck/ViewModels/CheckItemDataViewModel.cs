/*
 * View model for one row of the model check list: a checkable item with display text and the
 * options the window reads when it runs checks. Each text property, IsReadOnly and IsChecked raise
 * a change notification when set, while Name, Pharse, Module, IsShow and the CheckOption
 * properties do not. Setting IsChecked notifies and then fires a private event that the row
 * handles itself. When the row is unchecked, every child given through AddChilds that is checked
 * or undetermined is unchecked too, and that spreads on to their own children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using ModelCheck = BriraLin.RAC.Modeling.Core.ModelCheck;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels
{
    public class CheckItemDataViewModel : NotificationObject, IModelCheckOption
    {
        /// <summary>
        /// Children that are unchecked along with this row; null until AddChilds is called, and
        /// while null, unchecking cascades nowhere.
        /// </summary>
        IList<CheckItemDataViewModel> _itemChilds;
        string _checkItem;
        string _code;
        string _category;
        string _description;
        string _accuracy;
        bool _isReadOnly;
        string _accuracyExplanation;

        public CheckItemDataViewModel()
        {
            // The row subscribes to its own event, so every set of IsChecked runs OnCheckChanged.
            CheckedChanged += new System.EventHandler(OnCheckChanged);
        }

        public string CheckItem
        {
            get { return _checkItem; }
            set { _checkItem = value; RaisePropertyChanged("CheckItem"); }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; RaisePropertyChanged("Category"); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; RaisePropertyChanged("Description"); }
        }

        public string Accuracy
        {
            get { return _accuracy; }

            set { _accuracy = value; RaisePropertyChanged("Accuracy"); }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }

            set { _isReadOnly = value; RaisePropertyChanged("IsReadOnly"); }
        }

        public string AccuracyExplanation
        {
            get { return _accuracyExplanation; }

            set { _accuracyExplanation = value; RaisePropertyChanged("AccuracyExplanation"); }
        }

        /// <summary>
        /// The rule the row runs (its code); the window dispatches on it.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// When the row runs: on the data set, or on the components of the ticked layers and types
        /// (CheckItemDataPharseValue).
        /// </summary>
        public string Pharse { get; set; }

        /// <summary>
        /// The group of checks the row belongs to (CheckItemDataModuleValue).
        /// </summary>
        public string Module { get; set; }

        /// <summary>
        /// Whether the row is offered (an enabled check item).
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// Which structural groups the row compares among; every group unless set otherwise.
        /// </summary>
        public CheckOption StrAndStrCheck { get; set; }

        public CheckOption StrAndSecondaryMemberModelCheck { get; set; }

        public CheckOption OtherStrCheck { get; set; }

        public void AddChilds(IEnumerable<CheckItemDataViewModel> checkItems)
        {
            // Copies the sequence into a new list and replaces any children given before; a null
            // argument makes ToList throw.
            _itemChilds = checkItems.ToList();
        }

        private void OnCheckChanged(object sender, System.EventArgs e)
        {
            // Acts only when the row becomes exactly false; true or null leaves the children as
            // they are. Example: children at true, null and false give the first two false and
            // skip the third.
            if(IsChecked == false && _itemChilds != null && _itemChilds.Any(o => o.IsChecked != false))
            {
                var checkItems = _itemChilds.Where(o => o.IsChecked != false).ToList();
                foreach (var item in checkItems)
                {
                    // Each set fires that child's own handler, so grandchildren are unchecked as
                    // well.
                    item.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Starts unchecked; null is a third state that the cascade treats like checked.
        /// </summary>
        private bool? _isChecked = false;
        private event System.EventHandler CheckedChanged;

        public bool? IsChecked
        {
            get { return _isChecked; }
            set
            {
                // There is no equality check, so assigning the current value still notifies and
                // fires the event.
                _isChecked = value;
                RaisePropertyChanged("IsChecked");

                if (CheckedChanged != null)
                {
                    CheckedChanged(this, new System.EventArgs());
                }
            }
        }
    }
}
