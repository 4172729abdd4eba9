using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.Core.DB.Property;
using System.Windows;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators.UserControls
{
    /// <summary>
    /// Wraps one property for a single grid row: its name, the value the user types, and an
    /// optional list of allowed values.
    /// </summary>
    public class DisplayerPropertyViewModel : NotificationObject
    {
        private readonly PropertyItem _property;
        private string _propertyValue;

        public DisplayerPropertyViewModel(PropertyItem property)
        {
            _property = property;
            // PickedList is filled only for properties with a pick list; for all others it stays
            // null.
            InitPickedList();
        }

        public string PropertyName
        {
            get { return _property.Name; }
        }

        public string PropertyValue
        {
            get { return _propertyValue; }
            set
            {
                _propertyValue = value;
                RaisePropertyChanged(() => PropertyValue);
            }
        }

        public IList<string> PickedList
        {
            get;
            private set;
        }

        private void InitPickedList()
        {
            if (_property.PickList != null && _property.PickList.Count > 0)
            {
                PickedList = new List<string>(_property.PickList);
            }
        }

        /// <summary>
        /// True only when the property has a pick list, because it just checks whether
        /// PickedList was set.
        /// </summary>
        public bool CanBeEditor
        {
            get
            {
                return PickedList != null;
            }
        }

        /// <summary>
        /// Pairs the property's code with the value entered, which may be null if the user never
        /// edited the row.
        /// </summary>
        public ProfessionProperty CreateProfessionProperty()
        {
            return new ProfessionProperty(_property.Code) { Name = _property.Name, Text = PropertyValue };
        }
    }
}
