using System;
using System.ComponentModel;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Media;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.GroupNumber.ViewModels
{
    /// <summary>
    /// One editable group row holding a name, colour and description; validation always reports no
    /// error.
    /// </summary>
    public class GroupNumberItemViewModel : NotificationObject,IDataErrorInfo
    {
        private readonly GroupNumberViewModel _viewModel;
        private string _name;
        private Color _color;
        private string _description;
        /// <summary>
        /// Static, so every item in every dialog adds to and reads from one shared description list
        /// for the life of the process.
        /// </summary>
        private static IList<string> _descriptionList = new List<string>();

        public GroupNumberItemViewModel(GroupNumberViewModel viewModel)
        {
            this._viewModel = viewModel;
        }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                RaisePropertyChanged("Color");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;

                // Keeps the shared list free of null, blank and duplicate entries; the comparison
                // is case-sensitive, and clearing a description never removes the old one.
                if (!string.IsNullOrWhiteSpace(_description) &&!_descriptionList.Contains(value))
                {
                    _descriptionList.Add(_description);
                }  
                RaisePropertyChanged("Description");
            }
        }

        public IList<string> DescriptionList
        {
            get
            {
                return _descriptionList;
            }
        }
        

        #region IDataErrorInfo Members

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null for every property, so bound fields are never shown as invalid.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string res = null;
                return res;
            }
        }
        #endregion
    }
}
