/*
 * Keeps the project's attribute values keyed by attribute name and reports edits and deletions
 * through two events, one per value and one per category. Editing a text raises
 * ProjInfoValueChanged; for layer spacing or stirrup layer thickness it also updates stratum data
 * through ModifyLayerValue. Deleting raises both events, the second carrying the values left in
 * the deleted item's category. Stratum items are kept in their own dictionary keyed by stratum
 * number and handed out sorted by height offset.
 */
#region 命名空间引用
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
#endregion

namespace BriraLin.RAC.Impl.DataManager.ProjectManager
{
    /// <summary>
    /// 项目信息管理
    /// </summary>
    public partial class ProjInfoValueManager : IProjInfoValueManager
    {
        /// <summary>
        /// Backing delegate for ProjInfoValueChanged; it stays null until a handler subscribes, so
        /// each raise checks it first.
        /// </summary>
        private EventHandler<ProjInfoValueChangedEventArgs> projInfoValueChangedHandler;
        private EventHandler<ProjDeInfoValueChangedEventArgs> projDeInfoValueChangedHandler;
        internal ProjInfoValueManager()
        {
            // The field is readonly, so this one dictionary lives as long as the manager, and
            // Clear leaves it untouched.
            stratumItemDict = new Dictionary<int, StratumItem>();
        }
        #region 字段
        private IProjInfoManager projInfoManager;
        private IRevitModelManager revitModelManager;
        private IDictionary<string, ProjectInfoValue> projInfos;
        //地层信息 用于存储Revit模型数据库中的地层信息
        private readonly IDictionary<int, StratumItem> stratumItemDict;
        #endregion

        #region  属性
        /// <summary>
        /// Set by MEF composition; the setter only stores the reference and starts no loading.
        /// </summary>
        [Import]
        IProjInfoManager ProjInfoManager
        {
            get { return projInfoManager; }
            set { projInfoManager = value; }
        }
        [Import]
        IRevitModelManager RevitModelManager
        {
            get { return revitModelManager; }
            set { revitModelManager = value; }
        }
        /// <summary>
        /// 项目属性值集合
        /// Key:属性名称
        /// Value:项目属性值实例
        /// </summary>
        public IDictionary<string, ProjectInfoValue> ProjectInfos
        {
            get { return projInfos; }
            private set { projInfos = value; }
        }

        /// <summary>
        /// 项目信息属性值修改事件
        /// </summary>
        public event EventHandler<ProjInfoValueChangedEventArgs> ProjInfoValueChanged
        {
            add { projInfoValueChangedHandler += value; }
            remove { projInfoValueChangedHandler -= value; }
        }

        /// <summary>
        /// 工程属性变更事件（属性类别方式）
        /// </summary>
        public event EventHandler<ProjDeInfoValueChangedEventArgs> ProjDeInfoValueChanged
        {
            add { projDeInfoValueChangedHandler += value; }
            remove { projDeInfoValueChangedHandler -= value; }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 根据属性名称获得属性值
        /// </summary>
        /// <param name="infoName">属性名称</param>
        /// <returns>属性值</returns>
        public ProjectInfoValue GetProjectInfo(string infoName)
        {
            ProjectInfoValue item = null;
            // An unknown name leaves item null, so callers get null instead of an exception.
            ProjectInfos.TryGetValue(infoName, out item);
            return item;
        }
        /// <summary>
        /// 根据属性名称获得属性值文本
        /// </summary>
        /// <param name="infoName">属性名称</param>
        /// <returns>属性值文本</returns>
        public string GetProjectInfoText(string infoName)
        {
            var projInfo = GetProjectInfo(infoName);
            return projInfo == null ? null : projInfo.Text;
        }

        /// <summary>
        /// 修改属性值
        /// </summary>
        /// <param name="infoName">属性名称</param>
        /// <param name="newValue">属性值</param>
        public void ModifyProjectInfoText(string infoName, string newValue)
        {
            ProjectInfoValue projectInfoValue =null;
            string oldValueText=null;
            ProjectInfos.TryGetValue(infoName, out projectInfoValue);
            // A name not in the collection is ignored silently, and no event is raised.
            if (null == projectInfoValue) 
            {
                return;
            }

            oldValueText = projectInfoValue.Text;
            // Ordinal string comparison: setting "200" when the text is already "200" changes
            // nothing and raises no event.
            if (newValue != oldValueText)
            {
                projectInfoValue.Text = newValue;
                if (projInfoValueChangedHandler != null)
                {
                    // Handlers receive the value's Code, not the name used for lookup, together
                    // with the new text.
                    projInfoValueChangedHandler(this,
                        new ProjInfoValueChangedEventArgs(projectInfoValue.Code, newValue));
                }
                //修改图层间距或层厚度，需修改地层信息
                if (infoName.Equals(ProjInfoItemNames.ATTR_LAYERSPACE) 
                    || infoName.Equals(ProjInfoItemNames.ATTR_STIRRUP_LAYER_THICKNESS))
                {
                    // Runs after the event, so handlers see the new text before ModifyLayerValue
                    // updates the stratum data.
                    ModifyLayerValue(infoName, newValue);
                }
            }
        }

        /// <summary>
        /// 删除项目信息属性值
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <returns>bool</returns>
        public bool DeleteProjectInfo(string propertyName)
        {
            ProjectInfoValue projectInfoValue = null;
            ProjectInfos.TryGetValue(propertyName, out projectInfoValue);
            if (null == projectInfoValue)
            {
                return false;
            }

            var projInfoItem = projectInfoValue.ProjectInfoItem;
            
            // The live entry is removed first; a stored one may be put back below as a
            // placeholder.
            ProjectInfos.Remove(propertyName);
            // A positive id marks a value with a stored record: id 12 leaves a new entry holding
            // only id 12 under the same name, while id 0 leaves the name absent.
            if (projectInfoValue.ProjInfoValueId > 0)
            {
                ProjectInfoValue delProjInfoValue = new ProjectInfoValue();
                delProjInfoValue.ProjInfoValueId = projectInfoValue.ProjInfoValueId;
                if (projInfoItem != null && projInfoItem.DataType == DataType.Image)
                {
                    // Only image values get the DELETE_IMAGE state on the placeholder; other types
                    // keep the state a new ProjectInfoValue starts with.
                    delProjInfoValue.OpState = DBUpdateState.DELETE_IMAGE;
                }
                ProjectInfos.Add(propertyName, delProjInfoValue);
            }

            // The definition is detached only after the placeholder is built, and projInfoItem
            // still holds it for the category lookup below.
            projectInfoValue.ProjectInfoItem = null;
            if (projInfoValueChangedHandler != null)
            {
                projInfoValueChangedHandler(this,
                        new ProjInfoValueChangedEventArgs(projectInfoValue.Code, null));
            }

            List<ProjectInfoValue> projectInfoValues = new List<ProjectInfoValue>();
            // Collects the remaining values that share the deleted item's CategoryFlag; if the
            // deleted value had no definition, the list stays empty but the event is still raised.
            ProjectInfos.Where(p => p.Value.ProjectInfoItem != null && projInfoItem != null && p.Value.ProjectInfoItem.CategoryFlag == projInfoItem.CategoryFlag).ToList().ForEach(p => projectInfoValues.Add(p.Value));
            if (projDeInfoValueChangedHandler != null)
            {
                projDeInfoValueChangedHandler(this,
                        new ProjDeInfoValueChangedEventArgs(projectInfoValues, null));
            }

            return true;
        }

        public IList<StratumItem> GetStratumItems() 
        {
            // Builds a new list on each call, highest HeightOff first, so changing the list does
            // not alter the dictionary.
            return stratumItemDict.Values.OrderByDescending(p => p.HeightOff).ToList(); ;
        }

        public void ModifyStratumItem(StratumItem stratumItem) {
            // Adds only an unseen StratumNo; an item whose number is already present is ignored
            // and the stored one is kept.
            if (!stratumItemDict.ContainsKey(stratumItem.StratumNo)) {
                stratumItemDict.Add(stratumItem.StratumNo,stratumItem);
            }
        }

        /// <summary>
        /// 清除变量
        /// </summary>
        public void Clear()
        {
            // Empties only the attribute values; stratum items stay.
            ProjectInfos.Clear();
        }

        #endregion
    }
}
