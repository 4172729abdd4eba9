/*
 * Tracks one IRevitModel per Revit document and which of them is active. CheckRevitModelOrCreate
 * finds the model for a document or builds one, raising the starting, opened and created-or-opened
 * events around the build, and makes it the active model. Clear raises a closing event per model
 * and forgets them all. Many other members read through the active model, returning null,
 * Guid.Empty or an empty collection when there is none; others hand out shared stores.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.ApplicationServices;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    [Export(typeof(IRevitModelManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal partial class RevitModelManager : IRevitModelManager
    {
        public event EventHandler RevitModelOpened;

        public event EventHandler ModelCreationStarting;

        public event EventHandler ModelOpeningStarting;

        public event EventHandler<DocumentOpenedEventArgs> DocumentModelCreated;

        public event EventHandler<DocumentOpenedEventArgs> DocumentModelOpened;

        public event EventHandler<DocumentClosingEventArgs> DocumentModelClosing;

        private RevitModelManager()
        {
            RevitModels = new List<IRevitModel>();
        }

        public IList<IRevitModel> RevitModels { get; private set; }

        /// <summary>
        /// CheckRevitModelOrCreate sets this to the model it found or built, and Clear resets it to
        /// null. CurrentModel, CurSessionCtx, Document and the members built on them read it.
        /// </summary>
        public IRevitModel ActiveRevitModel { get; private set; }

        /// <summary>
        /// The active model.
        /// </summary>
        public IRevitModel CurrentModel
        {
            get { return ActiveRevitModel; }
        }

        /// <summary>
        /// The document of the active model, or null.
        /// </summary>
        public IDocument Document
        {
            get { return ActiveRevitModel == null ? null : ActiveRevitModel.ModelDoc; }
        }

        /// <summary>
        /// The application the active model's document is open in, or null.
        /// </summary>
        public IApplication RevitApplication
        {
            get { return Document == null ? null : Document.Application; }
        }

        public IRevitModel GetRevitModel(IDocument doc)
        {
            // Matches with IDocument.IsEqual and returns the first match, or null when no model
            // has that document.
            return RevitModels.FirstOrDefault(rm => rm.ModelDoc.IsEqual(doc));
        }

        /// <summary>
        ///     检查Revit模型是否存在；如果不存在，则创建。
        ///     如果是通过创建时，则返回true，否则返回false
        /// </summary>
        public bool CheckRevitModelOrCreate(IDocument doc)
        {
            if (doc == null)
            {
                return false;
            }
            var isNew = false;
            var revitModel = GetRevitModel(doc);
            // A document with no path is newly created; one with a path was opened.
            var isCreated = string.IsNullOrEmpty(doc.PathName);
            if (revitModel == null)
            {
                // The starting event fires before the model is built and InitData runs, so its
                // handlers run while the new model is not yet listed or active. RevitModelOpened
                // fires after the model is added to RevitModels but before it becomes the active
                // model.
                var starting = isCreated ? ModelCreationStarting : ModelOpeningStarting;
                if (starting != null)
                {
                    starting(this, EventArgs.Empty);
                }
                revitModel = new RevitModel(doc);
                revitModel.InitData();
                RevitModels.Add(revitModel);
                OnRevitModelOpened();
                isNew = true;
            }
            // An existing model also becomes active here. The created or opened event fires only
            // for a new model, after it is active; which one fires depends on the document's path.
            // Example: checking an unsaved document twice raises ModelCreationStarting and
            // DocumentModelCreated on the first call, which returns true. The second call only
            // makes the model active and returns false.
            ActiveRevitModel = revitModel;
            var made = isCreated ? DocumentModelCreated : DocumentModelOpened;
            if (isNew && made != null)
            {
                made(this, new DocumentOpenedEventArgs(doc));
            }
            return isNew;
        }

        /// <summary>
        /// Raises DocumentModelClosing for each model first. The next check of an already open
        /// document counts as new again.
        /// </summary>
        public void Clear()
        {
            var closing = DocumentModelClosing;
            if (closing != null)
            {
                // Iterates a copy so that a handler changing RevitModels does not break the loop.
                foreach (var model in RevitModels.ToList())
                {
                    closing(this, new DocumentClosingEventArgs(model.ModelDoc));
                }
            }
            RevitModels.Clear();
            ActiveRevitModel = null;
        }

        private void OnRevitModelOpened()
        {
            if (RevitModelOpened != null)
            {
                RevitModelOpened(this, EventArgs.Empty);
            }
        }

        public System.Xml.Linq.XElement CompGroupOutput { get; set; }

        public bool IsCheckModel { get; set; }

        private ProjectFileDatum _fileDatum;

        /// <summary>
        /// The project file's record of its linked models.
        /// </summary>
        public ProjectFileDatum FileDatum
        {
            // Built on first read with this manager and kept, so later reads return the same
            // object.
            get { return _fileDatum ?? (_fileDatum = new ProjectFileDatum(this)); }
        }

        /// <summary>
        /// The mode the component filter runs in: 0 filters, 1 reselects.
        /// </summary>
        public int SelectedIndex { get; set; }

        /// <summary>
        /// The active model's project info values by name; empty without an active model.
        /// </summary>
        public IDictionary<string, object> ModelParams
        {
            get
            {
                // Builds a new dictionary on each read, with values cast to object, so changes to
                // it do not reach the project infos.
                var infos = ActiveRevitModel == null || ActiveRevitModel.ProjInfoMgr == null ? null : ActiveRevitModel.ProjInfoMgr.ProjectInfos;
                return infos == null ? new Dictionary<string, object>() : infos.ToDictionary(p => p.Key, p => (object)p.Value);
            }
        }

        // Another product's model records, quantities calculation rules and property sets: this
        // product keeps none.
        public RevitModelStore RvtModelRDS
        {
            get { return RevitModelStore.Instance; }
        }

        public BriraLin.RAC.Core.DB.Output.OutputRule.QuantitiesCalculationStore QuantitiesCalculationManager
        {
            // Each read of this and of DataStorageManager builds a new store, so nothing set
            // through one read is seen by the next.
            get { return new BriraLin.RAC.Core.DB.Output.OutputRule.QuantitiesCalculationStore(); }
        }

        public BriraLin.RAC.Core.DB.Output.OutputRule.PropertySetStore DataStorageManager
        {
            get { return new BriraLin.RAC.Core.DB.Output.OutputRule.PropertySetStore(); }
        }

        public Guid ProjectId
        {
            // Guid.Empty when there is no current model.
            get { return CurrentModel == null ? Guid.Empty : CurrentModel.Id; }
        }

        public ProjectDbAccess DbAccess
        {
            get { return ProjectDbAccess.Instance; }
        }

        // Another product's project rule managers: this product's project rules are its model's.
        public ProjectRuleStore ProjectOutputRuleManager
        {
            // All five rule-manager properties return the same ProjectRuleStore.Instance.
            get { return ProjectRuleStore.Instance; }
        }

        public ProjectRuleStore ProjectOutputCatagoryRuleManager
        {
            get { return ProjectRuleStore.Instance; }
        }

        public ProjectRuleStore ProjectQuantitRuleManager
        {
            get { return ProjectRuleStore.Instance; }
        }

        public ProjectRuleStore OutPutFactorManager
        {
            get { return ProjectRuleStore.Instance; }
        }

        public ProjectRuleStore MaterialRuleManager
        {
            get { return ProjectRuleStore.Instance; }
        }

        private readonly BriraLin.RAC.Core.DB.Output.OutputRule.OutputFlexRecord proOutputFlexData = new BriraLin.RAC.Core.DB.Output.OutputRule.OutputFlexRecord();

        public BriraLin.RAC.Core.DB.Output.OutputRule.OutputFlexRecord ProOutputFlexData
        {
            get { return proOutputFlexData; }
        }

        public IList<object> ProOutputFlexDataCol
        {
            // The Shown list of the one record held in proOutputFlexData.
            get { return proOutputFlexData.Shown; }
        }

        public bool CurAppModelMode { get; set; }

        public IRevitModel CurSessionCtx
        {
            get { return CurrentModel; }
        }

        public BriraLin.RAC.Core.Core.Solution.ViewCommand VCommand { get; } = new BriraLin.RAC.Core.Core.Solution.ViewCommand();

        public IList<BriraLin.RAC.Core.Core.Solution.CompParaCodeRelation> CompParaCodeRelationStandardList { get; } = new List<BriraLin.RAC.Core.Core.Solution.CompParaCodeRelation>();

        public IList<BriraLin.RAC.Core.Core.Solution.CompParaCodeRelation> CompParaCodeRelationDefineList { get; } = new List<BriraLin.RAC.Core.Core.Solution.CompParaCodeRelation>();

        public Action SelectionChanged { get; set; }

        public CurrentModelInfo CurrentRevitModelInfo
        {
            // A new CurrentModelInfo on each read, or null without a current model.
            get { return CurrentModel == null ? null : new CurrentModelInfo(CurrentModel); }
        }

        public BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.MaterialMappingRules MaterialMappingRules
        {
            // Null without a current model.
            get { return CurrentModel == null ? null : CurrentModel.ModelMappingData.MaterialMappingRules; }
        }
    }
}
