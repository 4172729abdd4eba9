using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage.ViewModels
{
    /// <summary>
    /// The finding as the error list window reads it: the rule it broke (category: the big error
    /// type; property: its code), the element's ids, the ignore state it was stored with.
    /// </summary>
    public partial class ErrorMessageItemViewModel
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>The ignore state the finding had when it was listed.</summary>
        public bool IsIgn { get; set; }

        /// <summary>Whether the rule still checks this element.</summary>
        public bool IsSupported
        {
            get { return !IsIgnore; }
        }

        /// <summary>The checked property handed to the error handler.</summary>
        public object PropertyInfo
        {
            get { return Code; }
        }

        public string ObjectId
        {
            get { return ElementUniqueID; }
        }

        public string ElementId
        {
            get { return Element == null ? null : Element.Id.IntegerValue.ToString(); }
        }

        public PreferencedCategory PreferencedCategory
        {
            get { return new PreferencedCategory { UniqueId = ErrorBigType }; }
        }

        public PreferencedProperty PreferencedProperty
        {
            get { return new PreferencedProperty { UniqueId = Code, Name = ErrorLittleType, Enumeratable = true }; }
        }

        public string OriginalValueText
        {
            get { return ErrorDescription; }
        }

        /// <summary>The document the finding's element is in, when the check set it.</summary>
        public UIDocument ActiveDoc { get; set; }

        /// <summary>Lets go of the children and the handlers when the list closes.</summary>
        public void Dispose()
        {
            foreach (var child in Childs)
                child.PropertyChanged -= item_PropertyChanged;
            Childs.Clear();
            _repairEventHandle = null;
            _destroyedEventHandle = null;
        }
    }

    /// <summary>The category of the rule a finding broke.</summary>
    public class PreferencedCategory
    {
        public string UniqueId { get; set; }
    }

    /// <summary>The property of the rule a finding broke.</summary>
    public class PreferencedProperty
    {
        public string UniqueId { get; set; }

        public string Name { get; set; }

        public bool Enumeratable { get; set; }
    }
}
