/*
 * Keeps the shared model registry in step with the documents open in the host application.
 * GetRevitModels walks the open documents that have a server path and reconciles the ones not
 * tracked by identity, either by refreshing a tracked model with the same server path or by
 * registering a linked document. AddRevitModel registers a document that is already open, or opens
 * it and registers it from a self-removing DocumentOpened handler. UnloadRevitLinks and
 * DeleteRevitModel remove links in the active document that match a server file name and drop the
 * matching registry entries. All state lives in the imported shared manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.Impl.DataManager.RevitModel
{
    /// <summary>
    /// With the Shared creation policy, the container hands every importer the same instance of
    /// this service.
    /// </summary>
    [Export(typeof(IRevitModelService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class RevitModelService : IRevitModelService
    {
        /// <summary>
        /// Filled in by MEF composition, so these imports are null until the part has been
        /// composed.
        /// </summary>
        [Import]
        private IRevitModelManager _revitModelManager { get; set; }

        [Import]
        private ICreationApplication _creationApp { get; set; }

        [Import]
        private IModelPathUtils _modelPathUtils { get; set; }

        public void GetRevitModels(IUIApplication app)
        {
            foreach (IDocument doc in app.Application.Documents)
            {
                if ((doc != null) && doc.IsValidObjectR)
                {
                    // Documents whose server path is null or empty are skipped entirely.
                    string tempPath = doc.OriginWorkSharingServerFileName.GetServerPath();
                    if (!String.IsNullOrEmpty(tempPath))
                    {
                        IRevitModel rm = _revitModelManager.GetRevitModel(doc);
                        // Only documents that no tracked model holds by Equals are reconciled
                        // below.
                        if (rm == null)
                        {
                            ICollection<IRevitLinkType> linkTypes = doc.RevitLinkTypes;
                            ICollection<IRevitLinkInstance> linkInstances = doc.RevitLinkInstances;
                            // Falls back to matching by server path, which finds a tracked model
                            // whose document is a different object for the same server file.
                            rm = _revitModelManager.RevitModels.Where(r => String.Equals(r.ProjectDocument.OriginWorkSharingServerFileName.GetServerPath(), tempPath)).FirstOrDefault<IRevitModel>();
                            if (rm != null)
                            {
                                // Keeps the instances that are new to the model: an instance with
                                // id 5 and type id 12 is kept only if RevitLinks has no key 5 and
                                // no LinkModels key has an Id whose IntegerValue is 12.
                                List<IRevitLinkInstance> orphanedInstances = linkInstances
                                                                        .Select(l => new { LinkInstance = l, LinkInstanceId = l.Id })
                                                                        .Where(lInst => !rm.RevitLinks.ContainsKey(lInst.LinkInstanceId))
                                                                        .Select(l => new { InstanceAndType = new { LinkType = l.LinkInstance.GetRevitLinkType(), LinkInstance = l.LinkInstance } })
                                                                        .Where(li => (!rm.LinkModels.Keys.Select(i => i.Id.IntegerValue).Contains(li.InstanceAndType.LinkType.Id.IntegerValue)))
                                                                        .Select(l => l.InstanceAndType.LinkInstance)
                                                                        .ToList();

                                // New links are added before UpdateRevitModel runs, so the update
                                // sees them.
                                rm.AddNewRevitLinks(orphanedInstances);

                                // Any link types the update reports as removed are then stripped
                                // from the tracked model of each open document.
                                ICollection<IRevitLinkType> linkRemoved = rm.UpdateRevitModel(doc);

                                if ((linkRemoved != null) && linkRemoved.Any())
                                    foreach (IRevitModel rmFather in app.Application.Documents.Cast<IDocument>().Select(d => _revitModelManager.GetRevitModel(d)))
                                        if (rmFather != null)
                                            rmFather.RemoveLinkModels(linkRemoved);
                            }
                            else
                            {
                                IDocument linkDoc = null;
                                int i = 0;
                                // Stops at the first instance with a loaded linked document; i
                                // only advances while GetLinkDocument returns null.
                                while ((linkDoc == null) && (i < linkInstances.Count))
                                {
                                    linkDoc = linkInstances.ElementAt(i).GetLinkDocument();
                                    if (linkDoc == null)
                                        i++;
                                }

                                if (linkDoc != null)
                                {
                                    // The parent is the first open document that already has a
                                    // tracked model, or null if none does.
                                    IRevitModel rmTopFather = app.Application.Documents.Cast<IDocument>().Select(d => _revitModelManager.GetRevitModel(d)).Where(r => r != null).FirstOrDefault();

                                    // The linked document is registered at once, but it is
                                    // attached to the parent only inside the DocumentOpened
                                    // handler below.
                                    rm = new Core.Data.RevitModel.RevitModel();

                                    rm.ProjectDocument = linkDoc;
                                    _revitModelManager.RevitModels.Add(rm);

                                    // The closure captures rm and rmTopFather and runs each time
                                    // the application raises DocumentOpened after this point.
                                    app.Application.DocumentOpened += (s, e) =>
                                    {
                                        if (rmTopFather != null)
                                        {
                                            rmTopFather.AddNewLinkModel(rm);
                                            rmTopFather.AddNewRevitLinks();
                                        }
                                    };
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns null when fullPath is null or empty, or when no valid document could be
        /// registered.
        /// </summary>
        public IRevitModel AddRevitModel(IUIApplication app, string fullPath)
        {
            IRevitModel addedRevitModel = null;

            if (!String.IsNullOrEmpty(fullPath))
            {
                // An open document matches when it is valid and its non-empty server file name
                // equals fullPath by EqualsServerFileName.
                IDocument doc = app.Application.Documents
                  .Cast<IDocument>()
                  .Where(d => (d != null && (!String.IsNullOrEmpty(d.OriginWorkSharingServerFileName)) && d.OriginWorkSharingServerFileName.EqualsServerFileName(fullPath) && d.IsValidObjectR))
                  .FirstOrDefault();

                // Case where already open.
                if (doc != null)
                {
                    // True only for a valid, attached document; a model is created for it first if
                    // none exists.
                    if (_revitModelManager.CheckRevitModelOrCreate(doc))
                    {
                        addedRevitModel = _revitModelManager.GetRevitModel(doc);
                    }
                }
                // Case where opening.
                else
                {
                    // Declared as null before assignment so the lambda can refer to itself when
                    // unsubscribing.
                    EventHandler<DocumentOpenedEventArgs> handlerLambda = null;
                    handlerLambda = (s, e) =>
                    {
                        // An invalid or null opened document leaves the handler subscribed for the
                        // next DocumentOpened event.
                        if ((e.Document != null) && e.Document.IsValidObjectR)
                        {
                            doc = e.Document;

                            if (_revitModelManager.CheckRevitModelOrCreate(doc))
                            {
                                addedRevitModel = _revitModelManager.GetRevitModel(doc);
                            }

                            app.Application.DocumentOpened -= handlerLambda;
                        }
                    };
                    // Subscribed before the open call so the opening of this document is seen.
                    app.Application.DocumentOpened += handlerLambda;

                    // The file is opened with auditing on and all worksets closed.
                    OpenOptions oo = new OpenOptions();
                    oo.Audit = true;
                    oo.SetOpenWorksetsConfiguration(new WorksetConfiguration(WorksetConfigurationOption.CloseAllWorksets));
                    IModelPath mp = fullPath.GetModelPath();
                    app.OpenAndActivateDocument(mp, oo, false);
                }
            }

            // In the opening case this is non-null only if the handler has already run by this
            // point.
            return addedRevitModel;
        }

        public void UnloadRevitLinks(string fullPath)
        {
            // Each matching instance is fetched again by id from the active document, and it gets
            // its own transaction named after the file name of its link type's absolute path.
            Func<IElementId, IRevitLinkInstance> getInstanceCut = (eId) => { return _creationApp.ActiveUIApplication.ActiveUIDocument.Document.GetElement(eId) as IRevitLinkInstance; };
            Func<IRevitLinkInstance, ITransaction> getTransactionCut = (li) => { return _creationApp.NewTransaction(li.GetRevitLinkType().GetExternalResourceReference().GetAbsolutePath().GetFileName()); };

            // The LINQ chain is lazy after ToList, so each instance's transaction is started only
            // as the loop reaches that item; instances whose transaction does not start are
            // skipped.
            foreach (var r in _creationApp.ActiveUIApplication.ActiveUIDocument.Document.RevitLinkInstances
                .Where(l => l.GetLinkDocument() != null && l.GetLinkDocument().OriginWorkSharingServerFileName.EqualsServerFileName(fullPath))
                .ToList()
                .Select(l => new { LinkInstance = getInstanceCut(l.Id), Transaction = getTransactionCut(l) })
                .Where(li => li.Transaction.Start() == TransactionStatus.Started)
                .Select(li => new { LinkInstance = li.LinkInstance, Transaction = li.Transaction, Type = li.LinkInstance.GetRevitLinkType() })
                .Where(lt => lt.Type != null))
                {
                    // The link is unloaded and committed first; only then are its type and
                    // instance removed from the manager's active model.
                    r.Type.Unload(null);
                    r.Transaction.Commit();
                    _revitModelManager.ActiveRevitModel.RemoveLinkModels(new List<IRevitLinkType> { r.Type });
                    _revitModelManager.ActiveRevitModel.RemoveRevitLinks(new List<IElementId> { r.LinkInstance.Id });
                }
        }

        /// <summary>
        /// Acts only on a model whose document is non-null, valid and not detached; otherwise
        /// nothing happens.
        /// </summary>
        public void DeleteRevitModel(IRevitModel rm)
        {
            if (rm != null && (rm.ProjectDocument != null) && rm.ProjectDocument.IsValidObjectR && (!rm.ProjectDocument.IsDetached))
            {
                IDocument doc = rm.ProjectDocument;
                string fullPath = doc.OriginWorkSharingServerFileName;

                // The model is removed from the registry even when the link deletion below is
                // skipped.
                _revitModelManager.RevitModels.Remove(rm);

                // Links are deleted only when the document has a server file name and is not the
                // active document itself.
                if ((!String.IsNullOrEmpty(fullPath)) && !doc.Equals(doc.Application.ActiveUIDocument.Document))
                {
                    doc.Application.ActiveUIDocument.Document.GetRevitLinkInstances().Where(li => li.GetLinkDocument() != null && li.GetLinkDocument().OriginWorkSharingServerFileName.EqualsServerFileName(fullPath)).ToList().ForEach(l => l.Delete());
                }
            }
        }
        /// <summary>
        /// Delegates to the first tracked model whose server path equals that of fullPath; if none
        /// matches, null is passed and nothing happens.
        /// </summary>
        public void DeleteRevitModel(IUIApplication app, string fullPath, bool saveScreenshot = false)
        {
            DeleteRevitModel(_revitModelManager.RevitModels.Where(n => String.Equals(n.ProjectDocument.OriginWorkSharingServerFileName.GetServerPath(), fullPath.GetServerPath())).FirstOrDefault());
        }
    }
}
