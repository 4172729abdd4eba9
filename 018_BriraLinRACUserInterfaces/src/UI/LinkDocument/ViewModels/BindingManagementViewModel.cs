using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.LinkDocument.ViewModels
{
    /// <summary>
    /// 本地关联模型绑定的ViewModel
    /// </summary>
    [Export(typeof(BindingManagementViewModel))]
    public class BindingManagementViewModel : ViewModelBase
    {
        
    }
}
