/*
 * Builds a fresh GroupConvertViewModel for each MEF composition. The container creates this object
 * with its parameterless constructor, then fills the imported property, which notifies bindings of
 * the change.
 */
using Microsoft.Practices.Prism.ViewModel;

using System.ComponentModel.Composition;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.GroupConvert
{
     [Export]    
     [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GroupConvertMainViewModel : NotificationObject
    {
        GroupConvertViewModel _groupConvertViewModel = null;

        [ImportingConstructor]
        public GroupConvertMainViewModel()
        {

        }
        [Import]
        public GroupConvertViewModel GroupConvertViewModel
        {
            get
            {
                return _groupConvertViewModel;
            }
            set
            {
                // The reference check stops a repeated assignment of the same instance from
                // raising a second PropertyChanged.
                if (_groupConvertViewModel != value)
                {
                    _groupConvertViewModel = value;
                    RaisePropertyChanged(() => this.GroupConvertViewModel);
                }
            }
        }
    }
}
