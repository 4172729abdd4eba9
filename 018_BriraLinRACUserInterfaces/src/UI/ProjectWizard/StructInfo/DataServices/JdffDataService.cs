using System;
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
    public static class StringConcerter
    {
        public static string DealConvertString(string input)
        {
            char special = '&';
            if (input.Contains("&"))
            {
                return input.Replace(special, special);
            }

            return input;
        }
    }

    /// <summary>
    /// NonShared means each import gets its own instance, so no state is shared between importers.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class JdffDataService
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
        /// The rows the last load gave; Save writes them back.
        /// </summary>
        private ObservableCollection<JiaoDaoFangFaViewModel> rows = new ObservableCollection<JiaoDaoFangFaViewModel>();

        /// <summary>
        /// Raised by ReloadData with the rows read.
        /// </summary>
        public event Action<ObservableCollection<JiaoDaoFangFaViewModel>> DataLoaded;

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        /// <summary>
        /// One row per joint-method setting of the project.
        /// </summary>
        public ObservableCollection<JiaoDaoFangFaViewModel> GetJdff()
        {
            var JdffDatas = new ObservableCollection<JiaoDaoFangFaViewModel>();

            var objList = StructureSetManager.GetStructureSetting(StructSettingType.Jdffs);
            JdffDatas = new ObservableCollection<JiaoDaoFangFaViewModel>(objList.Cast<ProjectJdffSetting>().Select(ToRow));
            rows = JdffDatas;
            return JdffDatas;
        }

        /// <summary>
        /// Makes the rows the project's joint-method settings; an empty collection leaves none.
        /// </summary>
        public void SaveToProjectData(ObservableCollection<JiaoDaoFangFaViewModel> jiaoDaoFangFaViewModels)
        {
            StructureSetManager.UpdateSetting(StructSettingType.Jdffs, jiaoDaoFangFaViewModels.Select(ToSetting).Cast<ProjectStructureSetting>().ToList());
        }

        /// <summary>
        /// Reads the rows again and hands them to DataLoaded.
        /// </summary>
        public void ReloadData()
        {
            var loaded = GetJdff();
            if (DataLoaded != null)
                DataLoaded(loaded);
        }

        /// <summary>
        /// Drops that setting from the project and from the rows Save writes.
        /// </summary>
        public void Delete(ProjectJdffSetting model)
        {
            var row = rows.FirstOrDefault(r => r.Model == model);
            if (row != null)
                rows.Remove(row);
            StructureSetManager.ProjectJdffSettings.Remove(model);
        }

        /// <summary>
        /// Adds an empty row to the rows Save writes.
        /// </summary>
        public JiaoDaoFangFaViewModel Add()
        {
            var row = new JiaoDaoFangFaViewModel { JdffList = JdffChoices() };
            rows.Add(row);
            return row;
        }

        /// <summary>
        /// Writes the rows into the project; false when a row can't be written.
        /// </summary>
        public bool Save()
        {
            try
            {
                SaveToProjectData(rows);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private System.Collections.Generic.IList<string> JdffChoices()
        {
            return SysStructureSetManager.JdffList.Select(j => j.Jdff).Where(j => !string.IsNullOrEmpty(j)).Distinct().ToList();
        }

        private JiaoDaoFangFaViewModel ToRow(ProjectJdffSetting setting)
        {
            return new JiaoDaoFangFaViewModel
            {
                Model = setting,
                Layers = setting.Layers.ToNames(),
                Components = GroupManager.ToNames(setting.ComponentTypeIds),
                ConstructTypes = GroupManager.ToNames(setting.ConstructTypeIds),
                Jdff = setting.Jdff,
                JdffList = JdffChoices()
            };
        }

        private ProjectJdffSetting ToSetting(JiaoDaoFangFaViewModel row)
        {
            var setting = row.Model ?? new ProjectJdffSetting();
            setting.Layers = RmDataManage.CurrentModel.ProjLayerMgr.ToLayers(row.Layers);
            setting.ComponentTypeIds = GroupManager.ToComponentTypes(row.Components);
            setting.ConstructTypeIds = GroupManager.ToConstructTypeIds(row.ConstructTypes);
            setting.Jdff = row.Jdff;
            row.Model = setting;
            return setting;
        }
    }
}
