/*
 * Loads the project's Qtcls structure settings into editable QiTiMaterialViewModel rows and writes
 * them back. GetQtcl converts each setting with ToRow and keeps the collection it returns as rows.
 * Because the caller gets that same instance, its edits, plus Add and Delete, are what Save later
 * converts with ToSetting and hands to UpdateSetting as one list. StructureSetManager is read
 * through RmDataManage.CurrentModel on every access, so the imports must be set before any call.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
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
    public class QtclDataService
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
        private ObservableCollection<QiTiMaterialViewModel> rows = new ObservableCollection<QiTiMaterialViewModel>();

        /// <summary>
        /// Raised by ReloadData with the rows read.
        /// </summary>
        public event Action<ObservableCollection<QiTiMaterialViewModel>> DataLoaded;

        [Import]
        public IComponentGroupManager GroupManager { get; set; }

        [Import]
        public IRevitModelManager RmDataManage { get; set; }

        /// <summary>
        /// One row per 砌体 material setting of the project.
        /// </summary>
        public ObservableCollection<QiTiMaterialViewModel> GetQtcl()
        {
            var qtcl = new ObservableCollection<QiTiMaterialViewModel>();

            var objList = StructureSetManager.GetStructureSetting(StructSettingType.Qtcls);
            qtcl = new ObservableCollection<QiTiMaterialViewModel>(objList.Cast<ProjectQtclSetting>().Select(ToRow));
            // Replacing rows drops the earlier collection, so rows added to a collection returned
            // by an older call are no longer saved.
            rows = qtcl;

            return qtcl;
        }

        /// <summary>
        /// Makes the rows the project's 砌体 material settings.
        /// </summary>
        public void SaveToProjectData(ObservableCollection<QiTiMaterialViewModel> qtcldata)
        {
            // Rows are converted in order, and the full converted list goes to UpdateSetting in a
            // single call.
            StructureSetManager.UpdateSetting(StructSettingType.Qtcls, qtcldata.Select(ToSetting).Cast<ProjectStructureSetting>().ToList());
        }

        /// <summary>
        /// Reads the rows again and hands them to DataLoaded.
        /// </summary>
        public void ReloadData()
        {
            var loaded = GetQtcl();
            // Handlers get the same collection instance that Save will write.
            if (DataLoaded != null)
                DataLoaded(loaded);
        }

        /// <summary>
        /// Drops the row of that setting from the rows Save writes.
        /// </summary>
        public void Delete(ProjectQtclSetting model)
        {
            var row = rows.FirstOrDefault(r => r.Model == model);
            if (row != null)
                rows.Remove(row);
            // Besides dropping the row, this removes the setting from the project's
            // ProjectQtclSettings list at once, without waiting for Save.
            StructureSetManager.ProjectQtclSettings.Remove(model);
        }

        /// <summary>
        /// Adds an empty row to the rows Save writes.
        /// </summary>
        public QiTiMaterialViewModel Add()
        {
            // A new row has no Model, so ToSetting creates its setting on the next save. It starts
            // with the first label, the same one ToRow gives a setting made only of Group_Qiang or
            // Group_Zhu types.
            var row = new QiTiMaterialViewModel
            {
                XZLeiXing = "竖向构件",
                QtmcList = SysStructureSetManager.ClList.Select(c => c.Qtcl).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList()
            };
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
                // A failure stops part-way, and any rows converted before it already have their
                // Model set by ToSetting. The exception is turned into false.
                SaveToProjectData(rows);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private QiTiMaterialViewModel ToRow(ProjectQtclSetting setting)
        {
            var types = setting.ComponentTypeIds ?? new List<ComponentType>();
            // Null type ids count as none. The first label needs at least one type, and every type
            // must map to a class in Group_Qiang or Group_Zhu. No types, or a type missing from
            // ComponentClassesByTypes, gives the second label. For example, two Group_Zhu types
            // give the first label, while one Group_Zhu type plus one from another group give the
            // second.
            var vertical = types.Any() && types.All(t =>
            {
                ComponentClass c;
                return GroupManager.ComponentClassesByTypes.TryGetValue(t, out c)
                    && (c.GroupId == ComponentGroupID.Group_Qiang || c.GroupId == ComponentGroupID.Group_Zhu);
            });
            return new QiTiMaterialViewModel
            {
                Model = setting,
                Layers = setting.Layers.ToNames(),
                Components = GroupManager.ToNames(setting.ComponentTypeIds),
                XZLeiXing = vertical ? "竖向构件" : "水平构件",
                Sjmc = setting.Sjmc,
                Sjdj = setting.Sjdj,
                Qtmc = setting.Qtmc,
                QtmcList = SysStructureSetManager.ClList.Select(c => c.Qtcl).Where(c => !string.IsNullOrEmpty(c)).Distinct().ToList()
            };
        }

        private ProjectQtclSetting ToSetting(QiTiMaterialViewModel row)
        {
            // Reusing row.Model updates the loaded setting in place. Storing the setting back on
            // the row means a second save of a new row reuses this object instead of creating
            // another.
            var setting = row.Model ?? new ProjectQtclSetting();
            setting.Layers = RmDataManage.CurrentModel.ProjLayerMgr.ToLayers(row.Layers);
            setting.ComponentTypeIds = GroupManager.ToComponentTypes(row.Components);
            setting.Sjmc = row.Sjmc;
            setting.Sjdj = row.Sjdj;
            setting.Qtmc = row.Qtmc;
            row.Model = setting;
            return setting;
        }
    }
}
