using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    /// <summary>
    /// Editable project information values; each change is announced through the events below.
    /// </summary>
    public interface IProjInfoValueManager
    {
        /// <summary>
        /// Subscribe here to react when a general project information value changes.
        /// </summary>
        event EventHandler<ProjInfoValueChangedEventArgs> ProjInfoValueChanged;
        /// <summary>
        /// Separate event for changes to the supplementary-item (De) project information.
        /// </summary>
        event EventHandler<ProjDeInfoValueChangedEventArgs> ProjDeInfoValueChanged;

        /// <summary>
        /// 工程信息属性字典
        /// </summary>
        IDictionary<string, ProjectInfoValue> ProjectInfos { get; }

        /// <summary>
        /// 获取工程信息
        /// </summary>
        /// <param name="attr">工程信息属性</param>
        /// <returns></returns>
        ProjectInfoValue GetProjectInfo( string attr );

        /// <summary>
        /// 获取工程信息属性的值
        /// </summary>
        /// <param name="attr">工程信息属性</param>
        /// <returns></returns>
        string GetProjectInfoText( string attr );

        /// <summary>
        /// 修改工程信息的值
        /// </summary>
        /// <param name="attr">工程信息属性</param>
        /// <param name="text">工程信息属性值</param>
        void ModifyProjectInfoText( string attr, string text );

        /// <summary>
        /// 删除工程信息
        /// </summary>
        /// <param name="attr">工程信息属性</param>
        /// <returns>是否删除成功</returns>
        bool DeleteProjectInfo( string attr );

        /// <summary>
        /// 获取地层信息
        /// </summary>
        /// <returns></returns>
        IList<StratumItem> GetStratumItems();

        /// <summary>
        /// 修改地层信息
        /// </summary>
        /// <param name="item"></param>
        void ModifyStratumItem( StratumItem item );

        /// <summary>
        /// Drops all stored values; callers needing the defaults read them again from
        /// IProjInfoManager.
        /// </summary>
        void Clear();
    }
}
