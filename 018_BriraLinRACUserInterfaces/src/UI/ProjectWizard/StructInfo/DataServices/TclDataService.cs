using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.Service;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices
{
    /// <summary>
    /// NonShared means each import gets its own instance, so no state is shared between importers.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TclDataService
    {
        [Import]
        public IStructureSettingManager StructureSetManager { get; set; }

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        /// <summary>
        /// Every stored Tongcls item must be a TongMaterialViewModel, or Cast throws
        /// InvalidCastException while the collection is built.
        /// </summary>
        public ObservableCollection<TongMaterialViewModel> GetTcl()
        {
            var tongMaterialViewModels = new ObservableCollection<TongMaterialViewModel>();

            var objList = StructureSetManager.GetStructureSetting(StructSettingType.Tongcls);
            tongMaterialViewModels = new ObservableCollection<TongMaterialViewModel>(objList.Cast<TongMaterialViewModel>());
            return tongMaterialViewModels;
        }

        /// <summary>
        /// Passes the whole collection to UpdateSetting under Tongcls. The items must derive from
        /// ProjectStructureSetting for the cast to succeed.
        /// </summary>
        public void SaveToProjectData(ObservableCollection<TongMaterialViewModel> tongcldata)
        {
            StructureSetManager.UpdateSetting(StructSettingType.Tongcls, tongcldata.Cast<ProjectStructureSetting>().ToList());
        }
    }
}
