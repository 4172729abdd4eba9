using System.ComponentModel.Composition;
using BriraLin.RAC.Common.Command2;
using BriraLin.RAC.Common.Event;
using BriraLin.RAC.Core.Constant;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.Services;
using BriraLin.RAC.UserInterfaces.Services.FamilySizeTableService;
using BriraLin.RAC.UserInterfaces.Services.HyLinkDocService;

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
