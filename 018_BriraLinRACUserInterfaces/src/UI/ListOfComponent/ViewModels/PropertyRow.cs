using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.ViewModels
{
    /// <summary>
    /// A row of a component's properties as the property display shows it: name, value, description,
    /// and the rows under it (a property's sub-items).
    /// </summary>
    public class PropertyRow : NotificationObject
    {
        private bool _isFocused;

        /// <summary>
        /// The grid's columns of a row.
        /// </summary>
        public enum PropColumns
        {
            Name = 0,
            Value = 1,
            Description = 2
        }

        public PropertyRow()
        {
            Children = new List<PropertyRow>();
        }

        public string Name { get; set; }

        public object Value { get; set; }

        public object Description { get; set; }

        public IList<PropertyRow> Children { get; set; }

        /// <summary>
        /// The row is being edited in the display.
        /// </summary>
        public bool IsFocused
        {
            get { return _isFocused; }
            set
            {
                _isFocused = value;
                RaisePropertyChanged("IsFocused");
            }
        }
    }
}
