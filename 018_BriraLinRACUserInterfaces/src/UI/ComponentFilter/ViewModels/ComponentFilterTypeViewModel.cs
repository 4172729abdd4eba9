using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// The filter's type tab: the component class (wall, door, column …) whose components are filtered.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ComponentFilterTypeViewModel : NotificationObject
    {
        // None chosen yet: a class of no type (the filter finds nothing for it).
        private ComponentClass _elementType = new ComponentClass();

        public ComponentClass ElementType
        {
            get { return _elementType; }
            set
            {
                if (_elementType != value)
                {
                    _elementType = value;
                    RaisePropertyChanged(() => ElementType);
                }
            }
        }
    }
}
