/*
 * Wraps one group-number record as an editable grid row. Setting Name, Color or Description
 * updates the field here, writes the value through to the wrapped record when there is one, marks
 * the row modified and raises change notification. Descriptions entered in any row are also
 * gathered into one list that every instance shares through DescriptionList. Validation through
 * IDataErrorInfo reports no errors.
 */
using System;
using System.ComponentModel;
using BriraLin.RAC.Common;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Media;
using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.GroupNumber.ViewModels
{
    public class GroupNumberItemViewModel : NotificationObject,IDataErrorInfo
    {
        private readonly GroupNumberViewModel _viewModel;
        private string _name;
        private Color _color;
        private string _description;
        /// <summary>
        /// Static, so one list serves every row in the process. It only grows, and each nonblank
        /// description is added once.
        /// </summary>
        private static IList<string> _descriptionList = new List<string>();

        /// <summary>
        /// Leaves GroupNumberItem null, so the setters below neither write through nor set
        /// IsModified.
        /// </summary>
        public GroupNumberItemViewModel(GroupNumberViewModel viewModel)
        {
            this._viewModel = viewModel;
        }

        /// <summary>
        /// A row of a group number: its name, colour and description to edit (written into it).
        /// </summary>
        public GroupNumberItemViewModel(BriraLin.RAC.Core.DB.Component.GroupNumber groupNumber)
        {
            this.GroupNumberItem = groupNumber;
            this.Name = groupNumber.Name;
            // A null or empty stored colour shows as white. Any other string must be one
            // ColorConverter can parse, or the conversion throws.
            this.Color = string.IsNullOrEmpty(groupNumber.Color) ? Colors.White : (Color)ColorConverter.ConvertFromString(groupNumber.Color);
            this.Description = groupNumber.Description;
            // The setters above mark the row modified while it loads, so the flag is reset here.
            // Only later edits leave it true.
            this.IsModified = false;
        }

        /// <summary>
        /// The group number the row edits.
        /// </summary>
        public BriraLin.RAC.Core.DB.Component.GroupNumber GroupNumberItem { get; private set; }

        /// <summary>
        /// The row is marked for deletion.
        /// </summary>
        public bool IsDelete { get; set; }

        /// <summary>
        /// The row's group number is the default one.
        /// </summary>
        public bool IsDefault
        {
            get { return GroupNumberItem != null && GroupNumberItem.IsDefault; }
        }

        /// <summary>
        /// The row's values were edited.
        /// </summary>
        public bool IsModified { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // The flag is set on every assignment, even when the value is unchanged.
                if (GroupNumberItem != null) { GroupNumberItem.Name = value; IsModified = true; }
                RaisePropertyChanged("Name");
            }
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // Stored as the colour's string form, which the constructor reads back through
                // ColorConverter.
                if (GroupNumberItem != null) { GroupNumberItem.Color = value.ToString(); IsModified = true; }
                RaisePropertyChanged("Color");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                if (GroupNumberItem != null) { GroupNumberItem.Description = value; IsModified = true; }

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

        public string this[string propertyName]
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
