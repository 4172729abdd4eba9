using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.DB.PropertyDataEntity;
using BriraLin.RAC.Core.Service;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices
{
    /// <summary>
    /// NonShared means each import gets its own instance, so no state is shared between importers.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QtclDataService
    {
        [Import]
        public IStructureSettingManager StructureSetManager { get; set; }

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        /// <summary>
        /// Every stored Qtcls item must be a QiTiMaterialViewModel, or Cast throws
        /// InvalidCastException while the collection is built.
        /// </summary>
        public ObservableCollection<QiTiMaterialViewModel> GetQtcl()
        {
            var qtcl = new ObservableCollection<QiTiMaterialViewModel>();

            var objList = StructureSetManager.GetStructureSetting(StructSettingType.Qtcls);
            qtcl = new ObservableCollection<QiTiMaterialViewModel>(objList.Cast<QiTiMaterialViewModel>());

            return qtcl;
        }

        /// <summary>
        /// Passes the whole collection to UpdateSetting under Qtcls. The items must derive from
        /// ProjectStructureSetting for the cast to succeed.
        /// </summary>
        public void SaveToProjectData(ObservableCollection<QiTiMaterialViewModel> qtcldata)
        {
            StructureSetManager.UpdateSetting(StructSettingType.Qtcls, qtcldata.Cast<ProjectStructureSetting>().ToList());
        }
    }
}
