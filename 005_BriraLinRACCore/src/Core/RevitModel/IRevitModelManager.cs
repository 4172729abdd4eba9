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
    }
}
