using System.ComponentModel.Composition;
using System.Linq.Expressions;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;

namespace BriraLin.RAC.Core.Core.CalDbManager
{
    /// <summary>
    /// Base of a per-project calculation database; the rule managers come from MEF imports and are
    /// null before composition. A rule database file (Rules/DazaoDatas_*.xml) holds one of its kinds.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(DeDbData)), System.Xml.Serialization.XmlInclude(typeof(QdDbData))]
    public abstract class CalDbData
    {
        private string m_DbName;

        public abstract Mode Mode { get; }

        public abstract IChapterItemManager GetChapterItemManager(ChapterItemType type=ChapterItemType.JianZhu);

        /// <summary>
        /// The province (region) whose rules the data holds.
        /// </summary>
        public ProvinceId ProvinceId { get; set; }

        /// <summary>
        /// The region's name, the key of the data within its mode.
        /// </summary>
        public string PvcName { get; set; }

        /// <summary>
        /// The data in use for its mode.
        /// </summary>
        public bool IsActive { get; set; }

        public string DbName
        {
            get
            {
                return m_DbName;
            }
            set { m_DbName = value; }
        }

        [Import]
        [System.Xml.Serialization.XmlIgnore]
        public IOutputRuleManager OutputRuleMgr { get; set; }

        [Import]
        [System.Xml.Serialization.XmlIgnore]
        public IDefaultRuleManager DefaultRuleMgr { get; set; }
        

        /// <summary>
        /// Needs both imports satisfied, otherwise this throws NullReferenceException.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return OutputRuleMgr.IsEmpty() && DefaultRuleMgr.IsEmpty();
        }

        /// <summary>
        /// Subclasses that override this without calling it leave the rule managers untouched.
        /// </summary>
        public virtual void Clear()
        {
            OutputRuleMgr.Clear();
            DefaultRuleMgr.Clear();
        }

        /// <summary>
        /// The method templates (做法模板) the rule database holds: the library side of the method screens,
        /// beside the model's own (IRevitModel.MethodTemplateManager). Set by whoever loads the database.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IMethodTemplateManager MethodTemplateManager { get; set; }

        /// <summary>
        /// The file the data was loaded from; null when it came from no file.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Path { get; set; }

        /// <summary>
        /// The data's id among the loaded rule databases: its file.
        /// </summary>
        public string Id
        {
            get { return Path; }
        }

        /// <summary>
        /// The bill and quota method templates of MethodTemplateManager, each with this data's id.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.IList<Template> Templates
        {
            get
            {
                var templates = new System.Collections.Generic.List<Template>();
                if (MethodTemplateManager == null)
                    return templates;
                foreach (var t in MethodTemplateManager.GetAllQdMethodTemplates())
                    templates.Add(new Template { RuleDefinitionId = Id, MethodTemplate = t });
                foreach (var t in MethodTemplateManager.GetAllDeMethodTemplates())
                    templates.Add(new Template { RuleDefinitionId = Id, MethodTemplate = t });
                return templates;
            }
        }
    }
}
