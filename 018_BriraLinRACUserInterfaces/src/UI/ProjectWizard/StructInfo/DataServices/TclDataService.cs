/*
 * Loads the project's Tongcls structure settings into TongMaterialViewModel rows and writes them
 * back. GetTcl converts each setting with ToRow and keeps the collection it returns as rows.
 * Additions and removals the caller makes on that same collection are what SaveData converts with
 * ToSetting and passes to UpdateSetting. No exception is caught here, so any failure in conversion
 * or UpdateSetting reaches the caller of SaveData.
 */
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
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TclDataService
    {
        [Import]
        public IStructureSettingManager SysStructureSetManager { get; set; }

        /// <summary>
        /// The current project's structure settings.
        /// </summary>
        public IProjectStructureSettingManager StructureSetManager
        {
            get { return RmDataManage.CurrentModel.ProjStructureSetMgr; }
        }

        /// <summary>
        /// The rows the last GetTcl gave; SaveData writes them back.
        /// </summary>
        private ObservableCollection<TongMaterialViewModel> rows = new ObservableCollection<TongMaterialViewModel>();

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        /// <summary>
        /// One row per 砼 material setting of the project.
        /// </summary>
        public ObservableCollection<TongMaterialViewModel> GetTcl()
        {
            var tongMaterialViewModels = new ObservableCollection<TongMaterialViewModel>();

            var objList = StructureSetManager.GetStructureSetting(StructSettingType.Tongcls);
            tongMaterialViewModels = new ObservableCollection<TongMaterialViewModel>(objList.Cast<ProjectTclSetting>().Select(ToRow));
            // Replacing rows drops the earlier collection, so rows added to a collection returned
            // by an older call are no longer saved.
            rows = tongMaterialViewModels;
            return tongMaterialViewModels;
        }

        /// <summary>
        /// Makes the rows the project's 砼 material settings.
        /// </summary>
        public void SaveToProjectData(ObservableCollection<TongMaterialViewModel> tongcldata)
        {
            StructureSetManager.UpdateSetting(StructSettingType.Tongcls, tongcldata.Select(ToSetting).Cast<ProjectStructureSetting>().ToList());
        }

        /// <summary>
        /// Writes the rows the last GetTcl gave (with the rows added to or removed from them since).
        /// </summary>
        public void SaveData()
        {
            // Before the first GetTcl, rows is empty, so an empty list is passed to UpdateSetting.
            SaveToProjectData(rows);
        }

        /// <summary>
        /// The three choice lists are built separately from ClList, each without empty values or
        /// duplicates. So the grade list offers every Cl of every entry, not only those of the
        /// chosen material name.
        /// </summary>
        private TongMaterialViewModel ToRow(ProjectTclSetting setting)
        {
            return new TongMaterialViewModel
            {
                Model = setting,
                Layers = setting.Layers.ToNames(),
                Components = GroupManager.ToNames(setting.ComponentTypeIds),
                ClName = setting.Clmc,
                QdGrade = setting.Qddj,
                Jbzz = setting.Jbzz,
                ClNameList = SysStructureSetManager.ClList.Select(c => c.Clmc).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList(),
                QdGradeList = SysStructureSetManager.ClList.Select(c => c.Cl).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList(),
                JbzzList = SysStructureSetManager.ClList.Select(c => c.Jbzz).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList()
            };
        }

        private ProjectTclSetting ToSetting(TongMaterialViewModel row)
        {
            // A row with no Model gets a new setting. Assigning it back to the row lets later
            // saves update that same object rather than create another.
            var setting = row.Model ?? new ProjectTclSetting();
            setting.Layers = RmDataManage.CurrentModel.ProjLayerMgr.ToLayers(row.Layers);
            setting.ComponentTypeIds = GroupManager.ToComponentTypes(row.Components);
            setting.Clmc = row.ClName;
            setting.Qddj = row.QdGrade;
            setting.Jbzz = row.Jbzz;
            row.Model = setting;
            return setting;
        }
    }
}
