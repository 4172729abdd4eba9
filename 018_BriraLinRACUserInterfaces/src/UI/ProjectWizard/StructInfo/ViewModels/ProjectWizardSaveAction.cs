using System.Collections.ObjectModel;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// The wizard's save of the structure info: the project info's 砼 and 砌体 tables (those the tables show,
    /// or those imported into the project info since) are shown in the tables and become the project's
    /// structure settings. (Named beside the page: a namespace BriraLin.RAC.UserInterfaces.Action would hide
    /// System.Action from the add-in's code.)
    /// </summary>
    public class ProjectWizardSaveAction
    {
        private readonly TclViewModel tclViewModel;
        private readonly QtclViewModel qtclViewModel;

        public ProjectWizardSaveAction(TclViewModel tclViewModel, QtclViewModel qtclViewModel)
        {
            this.tclViewModel = tclViewModel;
            this.qtclViewModel = qtclViewModel;
        }

        public void Execute()
        {
            var info = MefContainer.Container.GetExportedValue<IProjInfoManager>().ProjectInfo;
            var tcl = info.TclList as ObservableCollection<TongMaterialViewModel> ?? tclViewModel.TList;
            var qtcl = info.QtclList as ObservableCollection<QiTiMaterialViewModel> ?? qtclViewModel.QTList;
            tclViewModel.TList = tcl;
            qtclViewModel.QTList = qtcl;
            if (tcl != null)
                MefContainer.Container.GetExportedValue<TclDataService>().SaveToProjectData(tcl);
            if (qtcl != null)
                MefContainer.Container.GetExportedValue<QtclDataService>().SaveToProjectData(qtcl);
        }
    }
}
