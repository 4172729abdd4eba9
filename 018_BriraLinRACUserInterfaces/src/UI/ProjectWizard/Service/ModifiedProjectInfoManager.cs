/*
 * Collects edited project-information key/value pairs and sends them as one batch to the imported
 * Revit model manager. AddModifiedItem records a pair or overwrites an existing one. Save passes
 * the whole dictionary to EditProjectInfo, but only when a manager was injected and at least one
 * entry exists, and then empties the dictionary. The export is Shared, so every importer in the
 * container works on the same pending edits until Save or Clear runs.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.Properties;
using Microsoft.Practices.Prism.Events;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Service
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IModifiedProjectInfoManager))]
    public class ModifiedProjectInfoManager : IModifiedProjectInfoManager
    {

        private IRevitModelManager _RevitModelMgr;
        private IDictionary<String, String> _ModifiedItems;
        /// <summary>
        /// REvitModelManager
        /// </summary>
        [Import]
        public IRevitModelManager RevitModelMgr
        {
            get { return _RevitModelMgr; }
            private set { _RevitModelMgr = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ModifiedProjectInfoManager()
        {
            ModifiedItems = new Dictionary<string, string>();
        }

        /// <summary>
        /// ModifiedItems
        /// </summary>
        public IDictionary<String, String> ModifiedItems 
        {
            get { return _ModifiedItems; }
            private set { _ModifiedItems = value; }
        }

        #region Methods
        /// <summary>
        /// 添加修改的Item
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void AddModifiedItem(String Key, String Value)
        {
            // Null or empty keys are dropped without notice, so no entry ever has an empty key.
            if (Key == null || Key == String.Empty)
            {
                return;
            }
            // Adding an existing key overwrites it, so the last value wins: adding "Name"→"A" and
            // then "Name"→"B" leaves the single entry "B".
            if (ModifiedItems.ContainsKey(Key))
            {
                ModifiedItems[Key] = Value;
            }
            else
            {
                ModifiedItems.Add(Key, Value);
            }
        }

        /// <summary>
        /// 清除修改的Item集合
        /// </summary>
        public void Clear()
        {
            ModifiedItems.Clear();
        }

        /// <summary>
        /// 把修改的数据更新到Revit服务端
        /// </summary>
        public void Save()
        {
            if (_RevitModelMgr != null && ModifiedItems.Count > 0)
            {
                _RevitModelMgr.EditProjectInfo(ModifiedItems);
            }
            // Clear runs whether or not EditProjectInfo was called, so pending edits are discarded
            // even when no manager was injected.
            this.Clear();
        }
        #endregion
    }
}
