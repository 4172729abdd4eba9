using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// Revit文档管理
    /// </summary>
    public interface IRevitModelManager
    {
        /// <summary>
        /// 文档集合
        /// </summary>
        IList<IRevitModel> RevitModels { get; }

        /// <summary>
        /// 当前活动文档
        /// </summary>
        IRevitModel ActiveRevitModel { get; }

        /// <summary>
        /// The model being worked on (the active one).
        /// </summary>
        IRevitModel CurrentModel { get; }

        /// <summary>
        /// The document of the current model.
        /// </summary>
        IDocument Document { get; }

        /// <summary>
        /// The Revit application the documents are opened in; null before one is known.
        /// </summary>
        BriraLin.RvtWrapper.Core.ApplicationServices.IApplication RevitApplication { get; }

        /// <summary>
        /// Finds the project model that wraps the given document.
        /// </summary>
        IRevitModel GetRevitModel( IDocument doc );

        /// <summary>
        /// 检验文档是否已经存在并且创建未曾创建的文档，一般此方法应在Application_DocumentOpened事件中调用
        /// </summary>
        /// <param name="doc">Revit文档</param>
        /// <returns>若创建了新文档则返回true，否则返回false</returns>
        bool CheckRevitModelOrCreate( IDocument doc );

        /// <summary>
        /// Drops every project model held by the manager.
        /// </summary>
        void Clear();

        /// <summary>
        /// Raised when a project model is opened.
        /// </summary>
        event EventHandler RevitModelOpened;

        /// <summary>
        /// Raised before a model is made for a document seen for the first time: one newly created
        /// (it has no path yet) or one opened.
        /// </summary>
        event EventHandler ModelCreationStarting;

        event EventHandler ModelOpeningStarting;

        /// <summary>
        /// Raised once the model of a newly created or opened document is made and active.
        /// </summary>
        event EventHandler<DocumentOpenedEventArgs> DocumentModelCreated;

        event EventHandler<DocumentOpenedEventArgs> DocumentModelOpened;

        /// <summary>
        /// Raised for each model before the manager drops its models.
        /// </summary>
        event EventHandler<DocumentClosingEventArgs> DocumentModelClosing;

        /// <summary>
        /// The last project output XML of the construction groups.
        /// </summary>
        System.Xml.Linq.XElement CompGroupOutput { get; set; }

        /// <summary>
        /// The model-wide parameters of the current model (its project info values), by name.
        /// </summary>
        IDictionary<string, object> ModelParams { get; }

        /// <summary>
        /// The project file's record of its linked models.
        /// </summary>
        ProjectFileDatum FileDatum { get; }

        /// <summary>
        /// The mode the component filter runs in (the slot of its result stores): 0 filters (and
        /// highlights by level), 1 reselects.
        /// </summary>
        int SelectedIndex { get; set; }

        /// <summary>
        /// Another product's stores the rule screens read (classified model records, quantities
        /// calculation rules, property sets), which this product does not keep: they answer empty.
        /// </summary>
        RevitModelStore RvtModelRDS { get; }
        BriraLin.RAC.Core.DB.Output.OutputRule.QuantitiesCalculationStore QuantitiesCalculationManager { get; }
        BriraLin.RAC.Core.DB.Output.OutputRule.PropertySetStore DataStorageManager { get; }

        /// <summary>
        /// The id of the current project (its model's; Guid.Empty while none is open), and the access to
        /// the project databases another product's rule import opens its session through.
        /// </summary>
        Guid ProjectId { get; }
        ProjectDbAccess DbAccess { get; }

        /// <summary>
        /// Another product's project rule managers, which its output import reloads from its project
        /// database: this product's project rules are its model's own.
        /// </summary>
        ProjectRuleStore ProjectOutputRuleManager { get; }
        ProjectRuleStore ProjectOutputCatagoryRuleManager { get; }
        ProjectRuleStore ProjectQuantitRuleManager { get; }
        ProjectRuleStore OutPutFactorManager { get; }
        ProjectRuleStore MaterialRuleManager { get; }

        /// <summary>
        /// The output row the basic conversion edits, and the rows of it shown, kept for the session.
        /// </summary>
        BriraLin.RAC.Core.DB.Output.OutputRule.OutputFlexRecord ProOutputFlexData { get; }
        IList<object> ProOutputFlexDataCol { get; }

        /// <summary>
        /// Whether the models are being checked (the model check sets it when it starts).
        /// </summary>
        bool IsCheckModel { get; set; }

        /// <summary>
        /// The application's model mode: true when it works with the 档案 (DangAn) data, false with the
        /// 勘察 (KanCha) data.
        /// </summary>
        bool CurAppModelMode { get; set; }

        /// <summary>
        /// The view's command: the elements selected in it.
        /// </summary>
        Solution.ViewCommand VCommand { get; }

        /// <summary>
        /// The relations of parameter codes to the standard's component type codes, and to define codes.
        /// </summary>
        IList<Solution.CompParaCodeRelation> CompParaCodeRelationStandardList { get; }

        IList<Solution.CompParaCodeRelation> CompParaCodeRelationDefineList { get; }

        /// <summary>
        /// What to do when the selection in the view changes (null: nothing).
        /// </summary>
        Action SelectionChanged { get; set; }

        /// <summary>
        /// The session of the document in use: its project model (null when none is open).
        /// </summary>
        IRevitModel CurSessionCtx { get; }

        /// <summary>
        /// The current model, as the rule service knows it.
        /// </summary>
        CurrentModelInfo CurrentRevitModelInfo { get; }

        /// <summary>
        /// The host window and the document the modelling screens work against.
        /// </summary>
        ModelContextor Contextor { get; }

        /// <summary>
        /// The definition lists of the modelling screen open now; a screen closing starts a new one.
        /// </summary>
        ModuleManager ModuleManager { get; set; }

        /// <summary>
        /// The definition lists the modelling screens share.
        /// </summary>
        CommonManager CommonManager { get; }

        /// <summary>
        /// The component definitions of the active model.
        /// </summary>
        IList<BriraLin.RAC.Core.DB.Component.Defines.ComponentDefine> ComponentDefines { get; }

        /// <summary>
        /// Set while a screen changes the document for its own ends (its changes are not the
        /// user's model edits).
        /// </summary>
        bool IsBackgroundProcess { get; set; }

        /// <summary>
        /// The material mapping rules of the current model, or null.
        /// </summary>
        BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.MaterialMappingRules MaterialMappingRules { get; }

        /// <summary>
        /// The storeys of the active model (empty while none is open).
        /// </summary>
        IList<BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer> Layers { get; }

        /// <summary>
        /// The component pick the component select dialog chooses.
        /// </summary>
        SelectInstanceParams SelectInstanceParams { get; }

        /// <summary>
        /// 更新当前计量类别: the kind of pick chosen comes into force.
        /// </summary>
        void UpdateCalcKind();

        /// <summary>
        /// Whether the view's selection changed since the screens last read it.
        /// </summary>
        bool SelectionOutdated { get; set; }

        /// <summary>
        /// Reads the view's selection again (does what a change of it does).
        /// </summary>
        void RefreshSelection();
    }
}
