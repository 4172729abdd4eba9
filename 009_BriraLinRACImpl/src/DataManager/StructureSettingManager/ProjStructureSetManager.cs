/*
 * Resolves structure settings for one Revit project by preferring project-level entries and
 * falling back to system-level defaults. Five project lists hold the entries: level and component
 * settings for beam, column and infill walls, wall settings, column bottom settings, structure
 * grid settings, and structure type settings. The Get methods search a project list by their keys
 * and, when nothing matches, ask ISysStructureSettingMgr for a system entry. The Reset methods
 * replace whole lists with components that IGroupMgr reads from the ProjectStructureSetting layer
 * of the model passed to the constructor, so lookups reflect the model only as of the last reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.Core.StructureSettingManager;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.DataManager.StructureSettingManager
{
    /// <summary>
    /// 结构尺寸设置管理类
    /// 获取工程结构设置及构件默认结构尺寸管理
    /// </summary>
    public class ProjStructureSetManager : IProjectStructureSettingManager
    {
        /// <summary>
        /// Model handed to every IGroupMgr.GetComponents call; it is set only in the constructor,
        /// so one instance always reloads from the same project.
        /// </summary>
        private IRevitModel data;

        /// <summary>
        /// 组件集管理
        /// </summary>
        [Import]
        private IComponentGroupManager IGroupMgr { get; set; }

        /// <summary>
        /// 系统级数据管理
        /// </summary>
        [Import]
        private IStructureSettingManager ISysStructureSettingMgr { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">Revit项目模型管理</param>
        internal ProjStructureSetManager(IRevitModel data)
        {
            // The lists start empty rather than null so the Any checks in the Get methods cannot
            // throw before the first reset; while empty, every lookup falls through to the system
            // settings.
            this.data = data;
            // The project data service fills these lists when a project opens.
            ProjectTclSettings = new List<ProjectTclSetting>();
            ProjectQtclSettings = new List<ProjectQtclSetting>();
            ProjectKzdjSettings = new List<ProjectKzdjSetting>();
            ProjectJdffSettings = new List<ProjectJdffSetting>();
            ProjectJglxSettings = new List<ProjectJglxSetting>();
        }

        #region 属性

        /// <summary>
        /// 工程梁柱填充墙批量设置
        /// </summary>
        public IList<ProjectTclSetting> ProjectTclSettings { get; private set; }

        /// <summary>
        /// 工程墙体墙体批量设置
        /// </summary>
        public IList<ProjectQtclSetting> ProjectQtclSettings { get; private set; }

        /// <summary>
        /// 工程框柱底端标高设置
        /// </summary>
        public IList<ProjectKzdjSetting> ProjectKzdjSettings { get; private set; }

        /// <summary>
        /// 工程结构网格设置
        /// </summary>
        public IList<ProjectJdffSetting> ProjectJdffSettings { get; private set; }

        /// <summary>
        /// 工程结构类型设置
        /// </summary>
        public IList<ProjectJglxSetting> ProjectJglxSettings { get; private set; }
        #endregion //属性

        #region 接口方法
        /// <summary>
        /// 根据标高和构件类型获取梁柱墙批量设置。优先项目级默认值，如果项目级无相应设置则使用系统设置
        /// </summary>
        /// <param name="layer">标高</param>
        /// <param name="componentType">构件类型</param>
        /// <returns>批量设置</returns>
        public ProjectTclSetting GetTclSetting(Layer layer, ComponentType componentType)
        {
            // Project entries match on both level and component type, while the system fallback
            // ignores the level, so every level without its own project entry shares one system
            // default per component type.
            if (ProjectTclSettings.Any(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType)))
            {
                // This runs only after Any found a match, so FirstOrDefault cannot return null
                // here. When several project entries cover the same level and type, the earliest
                // in list order wins. For example, if entries A and B both list level L and type
                // T, A is returned.
                return ProjectTclSettings.FirstOrDefault(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType));
            }
            else
                return ISysStructureSettingMgr.StructureSetting.StructureSettingTcls.FirstOrDefault(s => s.ComponentTypeIds.Contains(componentType));

        }

        /// <summary>
        /// 根据标高和构件类型获取墙体批量设置。优先项目级默认值，如果项目级无相应设置则使用系统设置
        /// </summary>
        /// <param name="layer">标高</param>
        /// <param name="componentType">构件类型</param>
        /// <returns>批量设置</returns>
        public ProjectQtclSetting GetQtclSetting(Layer layer, ComponentType componentType)
        {
            // Wall settings follow the same rule as the beam, column and infill settings: the
            // level narrows only the project search, and the system fallback is chosen by
            // component type alone.
            if (ProjectQtclSettings.Any(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType)))
            {
                // As with the other settings, the first project entry in list order wins when
                // entries overlap.
                return ProjectQtclSettings.FirstOrDefault(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType));
            }
            else
                return ISysStructureSettingMgr.StructureSetting.StructureSettingQtcls.FirstOrDefault(s => s.ComponentTypeIds.Contains(componentType));
        }

        /// <summary>
        /// 根据标高，构件类型和结构类型获取框柱底端设置。优先项目级默认值，如果项目级无相应设置则使用系统设置
        /// </summary>
        /// <param name="layer">标高</param>
        /// <param name="componentType">构件类型</param>
        /// <param name="constructType">结构类型</param>
        /// <returns>底部设置</returns>
        public ProjectKzdjSetting GetKzdjSetting(Layer layer, ComponentType componentType, ConstructTypeID constructType)
        {

            // All three keys must match in one project entry. An entry that covers the level and
            // component type but not the construct type does not count, and the lookup then goes
            // to the system list. The system list is matched on component type and construct type,
            // with no level.
            if (ProjectKzdjSettings.Any(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType) && t.ConstructTypeIds.Contains(constructType)))
            {
                return ProjectKzdjSettings.FirstOrDefault(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType) && t.ConstructTypeIds.Contains(constructType));
            }
            else
                return ISysStructureSettingMgr.StructureSetting.StructureSettingKzdjs.FirstOrDefault(s => s.ComponentTypeIds.Contains(componentType) && s.ConstructTypeIds.Contains(constructType));
        }

        /// <summary>
        /// 根据标高，构件类型和结构类型获取结构网格设置。优先项目级默认值，如果项目级无相应设置则使用系统设置
        /// </summary>
        /// <param name="layer">标高</param>
        /// <param name="componentType">构件类型</param>
        /// <param name="constructType">结构类型</param>
        /// <returns>结构网格设置</returns>
        public ProjectJdffSetting GetJdffSetting(Layer layer, ComponentType componentType, ConstructTypeID constructType)
        {
            // Same three-key rule as the column bottom lookup. A project entry counts only if its
            // level, component type and construct type sets all contain the requested values;
            // otherwise the system grid setting for that type pair is used.
            if (ProjectJdffSettings.Any(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType) && t.ConstructTypeIds.Contains(constructType)))
            {
                return ProjectJdffSettings.FirstOrDefault(t => t.Layers.Contains(layer) && t.ComponentTypeIds.Contains(componentType) && t.ConstructTypeIds.Contains(constructType));
            }
            else
                return ISysStructureSettingMgr.StructureSetting.StructureSettingJdffs.FirstOrDefault(s => s.ComponentTypeIds.Contains(componentType) && s.ConstructTypeIds.Contains(constructType));
        }

        /// <summary>
        /// 根据结构类型获取结构类型尺寸设置。优先项目级默认值，如果项目级无相应设置则使用系统设置
        /// </summary>
        /// <param name="constructTypeId">结构类型</param>
        /// <returns>结构类型设置　</returns>
        public ProjectJglxSetting GetJglxSetting(ConstructTypeID constructTypeId)
        {
            // Matching uses equality on a single ConstructTypeId rather than membership in a set,
            // and no level is involved, so one project entry applies on every level. If neither
            // list has that id, FirstOrDefault yields null.
            if (ProjectJglxSettings.Any(t => t.ConstructTypeId == constructTypeId))
                return ProjectJglxSettings.FirstOrDefault(t => t.ConstructTypeId == constructTypeId);
            else
                return ISysStructureSettingMgr.StructureSetting.StructureSettingJglxs.FirstOrDefault(s => s.ConstructTypeId == constructTypeId);
        }

        /// <summary>
        /// 重置梁柱墙及墙体批量设置
        /// </summary>
        public void ResetClsz()
        {
            // Assigning a new list replaces the old one rather than changing it in place, so code
            // still holding the earlier list keeps the old contents. This reset reloads only the
            // two batch lists and leaves the other three as they were.
            ProjectTclSettings = IGroupMgr.GetComponents<ProjectTclSetting>(data, ComponentLayer.ProjectStructureSetting);
            ProjectQtclSettings = IGroupMgr.GetComponents<ProjectQtclSetting>(data, ComponentLayer.ProjectStructureSetting);
        }


        /// <summary>
        /// 重置柱底设置管理类
        /// </summary>
        public void ResetKzdj()
        {
            // Only the column bottom list is reloaded; lookups of the other kinds keep using their
            // current lists.
            ProjectKzdjSettings = IGroupMgr.GetComponents<ProjectKzdjSetting>(data, ComponentLayer.ProjectStructureSetting);
        }

        /// <summary>
        /// 重置结构网络设置管理类
        /// </summary>
        public void ResetJdff()
        {
            // Only the grid list is reloaded from the ProjectStructureSetting layer.
            ProjectJdffSettings = IGroupMgr.GetComponents<ProjectJdffSetting>(data, ComponentLayer.ProjectStructureSetting);
        }

        /// <summary>
        /// 重置结构类型设置
        /// </summary>
        public void ResetJglx()
        {
            // Only the structure type list is reloaded; GetJglxSetting sees the new entries right
            // after this call.
            ProjectJglxSettings = IGroupMgr.GetComponents<ProjectJglxSetting>(data, ComponentLayer.ProjectStructureSetting);
        }

        /// <summary>
        /// 重置全部工程结构设置
        /// </summary>
        public void ResetAll()
        {
            // Performs the same five loads as ResetClsz, ResetKzdj, ResetJdff and ResetJglx
            // together. The generic type argument alone chooses which components each call returns
            // from the shared ProjectStructureSetting layer.
            ProjectTclSettings = IGroupMgr.GetComponents<ProjectTclSetting>(data, ComponentLayer.ProjectStructureSetting);
            ProjectQtclSettings = IGroupMgr.GetComponents<ProjectQtclSetting>(data, ComponentLayer.ProjectStructureSetting);
            ProjectKzdjSettings = IGroupMgr.GetComponents<ProjectKzdjSetting>(data, ComponentLayer.ProjectStructureSetting);
            ProjectJdffSettings = IGroupMgr.GetComponents<ProjectJdffSetting>(data, ComponentLayer.ProjectStructureSetting);
            ProjectJglxSettings = IGroupMgr.GetComponents<ProjectJglxSetting>(data, ComponentLayer.ProjectStructureSetting);
        }
        #endregion

    }
}
