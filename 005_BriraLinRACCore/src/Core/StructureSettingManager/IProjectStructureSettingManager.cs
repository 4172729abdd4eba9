/*
 * Gives access to a project's own structure settings: five lists of setting entries, one lookup
 * into each list, and Reset methods that remove the customised entries. The lookups differ in
 * their keys: layer and component type, plus a construct type ID for two of them, or the construct
 * type ID alone.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.Core.Core.StructureSettingManager
{
    public interface IProjectStructureSettingManager
    {
        IList<ProjectTclSetting> ProjectTclSettings { get; }
        IList<ProjectQtclSetting> ProjectQtclSettings { get; }
        IList<ProjectKzdjSetting> ProjectKzdjSettings { get; }

        IList<ProjectJdffSetting> ProjectJdffSettings { get; }

        IList<ProjectJglxSetting> ProjectJglxSettings { get; }

        ProjectTclSetting GetTclSetting(Layer layer, ComponentType type);

        ProjectQtclSetting GetQtclSetting(Layer layer, ComponentType type);

        /// <summary>
        /// Needs the construct type ID besides layer and component type, as GetJdffSetting does.
        /// </summary>
        ProjectKzdjSetting GetKzdjSetting(Layer layer, ComponentType type, ConstructTypeID id);

        ProjectJdffSetting GetJdffSetting(Layer layer, ComponentType type, ConstructTypeID id);

        /// <summary>
        /// Keyed by construct type ID alone, with no layer or component type.
        /// </summary>
        ProjectJglxSetting GetJglxSetting(ConstructTypeID id);

        /// <summary>
        ///  移除自定义的主梁次梁楼板剪力墙属性
        /// </summary>
        void ResetClsz();

        /// <summary>
        /// 移除自定义的使用范围设置属性
        /// </summary>
        void ResetJdff();

        /// <summary>
        ///  移除自定义的框架柱系数等
        /// </summary>
        void ResetKzdj();

        /// <summary>
        /// 移除自定义的结构类型参数属性
        /// </summary>
        void ResetJglx();

        void ResetAll();
    }
}
