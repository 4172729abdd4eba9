/*
 * Reads method-template records from a SQLite database file and hands each one out through an
 * imported IO service, either to an IMethodTemplateManager or into this object's public lists.
 * LoadDbDataAfterClear pushes each loaded record straight into the given manager through a
 * callback, while LoadDbData keeps the records in the list properties for later reading. The isQd
 * flag picks which tables are read: four Qd tables or two De tables. Both methods share the same
 * open-and-dispose pattern and do nothing when the file is missing.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.IO;

using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService
{
    /// <summary>
    /// 方法数据库导入服务
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ImportMethodService
    {
        /// <summary>
        /// Set by MEF composition, so the instance must come from the container before any load
        /// call. NonShared gives every import its own instance, so the lists filled here are not
        /// shared with other importers.
        /// </summary>
        [Import]
        private ICommonIoService IoService { get; set; }

        /// <summary>
        /// 清单定额集项
        /// </summary>
        public IList<QdMethodDeItem> QdMethodDeItems { get; private set; }
        /// <summary>
        /// 清单方法模板
        /// </summary>
        public IList<QdMethodTemplate> QdMethodTemplates { get; private set; }
        /// <summary>
        /// 清单定额方法清单项
        /// </summary>
        public IList<QdMethodQdItem> QdMethodQdItems { get; private set; }

        /// <summary>
        /// 清单定额工作特征
        /// </summary>
        public IList<QdMethodFeature> QdMethodFeatures { get; private set; }

        /// <summary>
        /// 定额方法模板
        /// </summary>
        public IList<DeMethodTemplate> DeMethodTemplates { get; private set; }
        /// <summary>
        /// 定额方法定额项
        /// </summary>
        public IList<DeMethodDeItem> DeMethodDeItems { get; private set; }

        /// <summary>
        /// 加载数据库数据
        /// </summary>
        /// <param name="dbName">数据库File名</param>
        /// <param name="methodTemplateMgr">方法模板管理对象</param>
        /// <param name="isQd">是否加载的清单数据（false则加载的定额数据）</param>
        public void LoadDbDataAfterClear(string dbName,
            IMethodTemplateManager methodTemplateMgr, bool isQd)
        {
            // A missing file is not an error: the method returns without touching the manager.
            if (System.IO.File.Exists(dbName))
            {
                // The using block disposes the operator even if a loader throws partway, so a
                // failed load can leave the manager with only some tables added.
                using (DbOperator dbHelper = new DbOperator(dbName, null, null, DbCategory.SQLite))
                {
                    dbHelper.Open();
                    if (isQd)
                    {
                        // Tables load in a fixed order: templates, then Qd items, De items and
                        // features. Each record is forwarded to the manager as soon as the loader
                        // reports it.
                        this.IoService.LoadQdMethodTemplate(dbHelper,
                            (qdMethodTemplate) => methodTemplateMgr.AddQdMethodTemplate(qdMethodTemplate));
                        this.IoService.LoadQdMethodQdItem(dbHelper,
                            (qdMethodQdItem) => methodTemplateMgr.AddQdMethodQdItem(qdMethodQdItem));
                        this.IoService.LoadQdMethodDeItem(dbHelper,
                            (qdMethodDeItem) => methodTemplateMgr.AddQdMethodDeItem(qdMethodDeItem));
                        this.IoService.LoadQdMethodFeature(dbHelper,
                            (qdMethodFeature) => methodTemplateMgr.AddQdMethodFeature(qdMethodFeature));
                    }
                    else
                    {
                        // The De branch reads only the template and De item tables; the manager's
                        // Qd data is not touched.
                        this.IoService.LoadDeMethodTemplate(dbHelper,
                           (deMethodTemplate) => methodTemplateMgr.AddDeMethodTemplate(deMethodTemplate));
                        this.IoService.LoadDeMethodDeItem(dbHelper,
                           (deMethodDeItem) => methodTemplateMgr.AddDeMethodDeItem(deMethodDeItem));
                    }
                }
            }
        }

        /// <summary>
        /// 加载数据库内容到内存以便读取
        /// </summary>
        /// <param name="dbName">数据库File名</param>
        /// <param name="isQd">是否加载的清单数据（false则加载的定额数据）</param>
        public void LoadDbData(string dbName, bool isQd)
        {
            // As above, a missing file leaves every list property exactly as it was, which may
            // still be null.
            if (System.IO.File.Exists(dbName))
            {
                using (DbOperator dbHelper = new DbOperator(dbName, null, null, DbCategory.SQLite))
                {
                    dbHelper.Open();
                    if (isQd)
                    {
                        // Fresh lists replace any from an earlier call, so repeated loads do not
                        // pile up. Calling with isQd true and then false keeps both sets.
                        this.QdMethodTemplates = new List<QdMethodTemplate>();
                        this.QdMethodQdItems = new List<QdMethodQdItem>();
                        this.QdMethodDeItems = new List<QdMethodDeItem>();
                        this.QdMethodFeatures = new List<QdMethodFeature>();
                        // Each list's Add method serves as the loader's callback, so records
                        // appear in the order the loader returns them.
                        this.IoService.LoadQdMethodTemplate(dbHelper, this.QdMethodTemplates.Add);
                        this.IoService.LoadQdMethodQdItem(dbHelper, this.QdMethodQdItems.Add);
                        this.IoService.LoadQdMethodDeItem(dbHelper, this.QdMethodDeItems.Add);
                        this.IoService.LoadQdMethodFeature(dbHelper, this.QdMethodFeatures.Add);
                    }
                    else
                    {
                        // Only the De lists are rebuilt here; the Qd lists keep their earlier
                        // contents or stay null if never loaded.
                        this.DeMethodTemplates = new List<DeMethodTemplate>();
                        this.DeMethodDeItems = new List<DeMethodDeItem>();
                        this.IoService.LoadDeMethodTemplate(dbHelper, this.DeMethodTemplates.Add);
                        this.IoService.LoadDeMethodDeItem(dbHelper, this.DeMethodDeItems.Add);
                    }
                }
            }
        }
    }
}
