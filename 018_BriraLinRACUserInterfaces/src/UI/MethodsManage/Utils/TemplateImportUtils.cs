/*
 * Holds six lists of Qd and De method-template data, can strip their template ids, and can then
 * hand every entry to a method template manager. The constructor creates all the lists empty.
 * LoadDbData walks the lists and, when includeSrcQdItem is false, sets each entry's QdTplId or
 * DeTplId to 0. LoadDbDataAfterClear calls LoadDbData first and only then adds the entries, so the
 * manager receives ids that are already reset.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Utils
{
    /// <summary>
    /// 从Excel中加载工法模型数据
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TemplateImportUtils
    {
        /// <summary>
        /// Filled in by MEF composition. Because the part is NonShared, each importer gets its own
        /// instance and therefore its own lists.
        /// </summary>
        [Import]
        private ICommonIoService CommonIoSvc { get; set; }
        /// <summary>
        /// Each list is assigned once in the constructor and has a private setter, so it is never
        /// null, though callers can still change its contents.
        /// </summary>
        public IList<QdMethodDeItem> QdMethodDeItems { get; private set; }
        public IList<QdMethodTemplate> QdMethodTemplates { private set; get; }
        public IList<QdMethodQdItem> QdMethodQdItems { private set; get; }
        public IList<QdMethodFeature> QdMethodFeatures{ private set; get; }
        public IList<DeMethodTemplate> DeMethodTemplates { private set; get; }
        public IList<DeMethodDeItem> DeMethodDeItems { private set; get; }
        /// <summary>
        /// 加载完毕后重新根据新的数据刷新界面显示
        /// </summary> 
        public void LoadDbDataAfterClear(string dbFile, IMethodTemplateManager methodTemplateMgr, bool includeSrcQdItem)
        {
            LoadDbData(dbFile, includeSrcQdItem);
            
            // Entries go to the manager in a fixed order: Qd templates, Qd items, Qd de items and
            // Qd features, then De templates and De items.
            this.QdMethodTemplates.ForEach(delegate(QdMethodTemplate qdMethodTemplate) { methodTemplateMgr.AddQdMethodTemplate(qdMethodTemplate); });
            this.QdMethodQdItems.ForEach(delegate(QdMethodQdItem qdMethodQdItem) { methodTemplateMgr.AddQdMethodQdItem(qdMethodQdItem); });
            this.QdMethodDeItems.ForEach(delegate(QdMethodDeItem qdMethodDeItem) { methodTemplateMgr.AddQdMethodDeItem(qdMethodDeItem); });
            this.QdMethodFeatures.ForEach(delegate(QdMethodFeature qdMethodFeature) { methodTemplateMgr.AddQdMethodFeature(qdMethodFeature); });
            this.DeMethodTemplates.ForEach(delegate(DeMethodTemplate deMethodTemplate) { methodTemplateMgr.AddDeMethodTemplate(deMethodTemplate); });
            this.DeMethodDeItems.ForEach(delegate(DeMethodDeItem deMethodDeItem) { methodTemplateMgr.AddDeMethodDeItem(deMethodDeItem); });
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadDbData(string dbFile, bool includeSrcQdItem)
        {
            //根据是否保存qdItem和deItem属性ViewModel2D.SaveSrcQdItem对数据进行过滤
            if (!includeSrcQdItem)
            {
                // Overload resolution picks the ClearQdTplIdProperty that matches each list's
                // element type. Once cleared, every Qd template has id 0, so
                // MethodQdTemplateComparer treats them all as equal.
                this.QdMethodTemplates.ForEach(ClearQdTplIdProperty);
                this.QdMethodQdItems.ForEach(ClearQdTplIdProperty);
                this.QdMethodDeItems.ForEach(ClearQdTplIdProperty);
                this.QdMethodFeatures.ForEach(ClearQdTplIdProperty);

                // The De lists reset DeTplId instead of QdTplId, through the ClearDeTplIdProperty
                // overloads.
                this.DeMethodTemplates.ForEach(ClearDeTplIdProperty);
                this.DeMethodDeItems.ForEach(ClearDeTplIdProperty);
            }
        }

        /// <summary>
        /// 在不输出到文件时需要去除原始工法生成的数据
        /// </summary>
        private void ClearQdTplIdProperty(QdMethodTemplate qdMethodTemplate)
        {
            qdMethodTemplate.QdTplId = 0;
        }

        private void ClearQdTplIdProperty(QdMethodQdItem qdMethodQdItem)
        {
            qdMethodQdItem.QdTplId = 0;
        }
        private void ClearQdTplIdProperty(QdMethodDeItem qdMethodDeItem)
        {
            qdMethodDeItem.QdTplId = 0;
        }
        private void ClearQdTplIdProperty(QdMethodFeature qdMethodFeature)
        {
            qdMethodFeature.QdTplId = 0;
        }



        private void ClearDeTplIdProperty(DeMethodTemplate deMethodTemplate)
        {
            deMethodTemplate.DeTplId = 0;
        }

        private void ClearDeTplIdProperty(DeMethodDeItem deMethodDeItem)
        {
            deMethodDeItem.DeTplId = 0;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateImportUtils()
        {
            // With empty lists, both load methods do nothing until entries are added.
            this.QdMethodTemplates = new List<QdMethodTemplate>();
            this.QdMethodQdItems = new List<QdMethodQdItem>();
            this.QdMethodDeItems = new List<QdMethodDeItem>();
            this.QdMethodFeatures = new List<QdMethodFeature>();

            this.DeMethodTemplates = new List<DeMethodTemplate>();
            this.DeMethodDeItems = new List<DeMethodDeItem>();
        }
    }
}
