#region 命名空间引用
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
#endregion

namespace BriraLin.RAC.Impl.DataManager.ProjectManager
{
    /// <summary>
    /// 项目属性管理器
    /// </summary>
    [Export(typeof(IProjInfoManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProjInfoManager : IProjInfoManager
    {
        /// <summary>
        /// Internal constructor: MEF creates this shared part, and the CalDbManager import fills
        /// the dictionaries afterwards.
        /// </summary>
        internal ProjInfoManager()
        {
            ProjectInfo = new ProjectSettingInfo();
        }

        #region 字段
        private ICalDbDataManager calDbManager;
        private IDictionary<string, ProjectInfoItem> _projInfoDict;
        private IList<StratumItem> _stratumItems;
        #endregion

        #region 属性
        /// <summary>
        /// Setting this import reloads both collections, so the attribute and stratum data exist
        /// only once composition has supplied the database manager.
        /// </summary>
        [Import]
        ICalDbDataManager CalDbManager
        {
            get { return calDbManager; }
            set
            {
                calDbManager = value;

                // Until this runs, ProjAttrDict and StratumItems are null, and GetProjAttr or
                // Clear would throw.
                LoadProjInfo();
            }
        }
        /// <summary>
        /// 项目属性索引表
        /// Key:属性名称（HKC_* 建议通过Commands.cs中的ProjInfoItemNames.* ）
        /// Value:项目属性定义
        /// </summary>
        public IDictionary<string, ProjectInfoItem> ProjAttrDict
        {
            get { return _projInfoDict; }
            private set { _projInfoDict = value; }
        }

        public IList<StratumItem> StratumItems {
            get { return _stratumItems; }
            private set { _stratumItems = value; }
        }

        public ProjectSettingInfo ProjectInfo { get; private set; }
        #endregion

        #region 成员方法

        /// <summary>
        /// 根据属性名称获得项目属性
        /// </summary>
        /// <param name="key">属性名称: HKC_*</param>
        /// <returns>项目属性实例</returns>
        public ProjectInfoItem GetProjAttr(string key)
        {
            ProjectInfoItem val = null;
            // A missing key gives null rather than an exception; callers must check for null.
            ProjAttrDict.TryGetValue(key, out val);
            return val;
        }

        /// <summary>
        /// 获取项目属性的默认值
        /// </summary>
        /// <param name="key">属性名称: HKC_*</param>
        /// <returns>默认值</returns>
        public string GetProjAttrDefaultValue(string key)
        {
            var projInfoItem = GetProjAttr(key);
            // Returns the definition's DefVal as the default, or null when the name is unknown.
            return projInfoItem == null ? null : projInfoItem.DefVal;
        }

        public void Clear()
        {
            // Clears only the attribute definitions; StratumItems stays as loaded.
            ProjAttrDict.Clear();
        }

        /// <summary>
        /// 工程属性加载
        /// </summary>
        private void LoadProjInfo()
        {
            // Replaces the dictionary reference with empty ones, which the software configuration
            // service fills; any reference held from an earlier load keeps the old data.
            ProjAttrDict = new Dictionary<string, ProjectInfoItem>();
            StratumItems = new List<StratumItem>();
        }

        #endregion
    }
}
