using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.AutoMethod.ViewModels
{
    /// <summary>
    /// The view model of the clear-method confirmation (清除做法): the dialog's answer is its DialogResult.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ClearMethodViewModel : NotificationObject
    {
    }
}
