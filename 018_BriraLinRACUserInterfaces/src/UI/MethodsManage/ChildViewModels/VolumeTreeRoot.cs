using System.Collections.ObjectModel;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViewModels
{
    /// <summary>
    /// The root of the quota chapters window's template list.
    /// </summary>
    public class VolumeTreeRoot
    {
        public ObservableCollection<IVolumeViewModel> Children { get; } = new ObservableCollection<IVolumeViewModel>();
    }
}
