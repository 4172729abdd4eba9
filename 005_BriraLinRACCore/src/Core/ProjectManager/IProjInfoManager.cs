using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    /// <summary>
    /// Read-only project information: attribute definitions and stratum data, keyed by attribute
    /// name.
    /// </summary>
    public interface IProjInfoManager
    {
        /// <summary>
        /// 工程信息属性字典
        /// </summary>
        IDictionary<string, ProjectInfoItem> ProjAttrDict { get; }

        /// <summary>
        /// 地层信息
        /// </summary>
        IList<StratumItem> StratumItems { get; }

        /// <summary>
        /// What the project settings screens keep of the project.
        /// </summary>
        ProjectSettingInfo ProjectInfo { get; }

        /// <summary>
        /// Looks up one attribute definition by the same key used in ProjAttrDict.
        /// </summary>
        ProjectInfoItem GetProjAttr( string attr );

        /// <summary>
        /// 获取工程信息属性默认值
        /// </summary>
        /// <param name="attr">工程信息属性</param>
        /// <returns></returns>
        string GetProjAttrDefaultValue( string attr );
        
        /// <summary>
        /// Drops all attribute definitions and stratum items.
        /// </summary>
        void Clear();
    }
}
