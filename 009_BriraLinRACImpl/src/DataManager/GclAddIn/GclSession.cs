using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Impl.DataManager.GclAddIn
{
    /// <summary>
    /// The take-off session the cost program is started with: one document per project model open, the active one
    /// the model being worked on.
    /// </summary>
    internal class GclSession : IGclSession
    {
        private readonly IRevitModelManager _revitModelManager;
        private readonly IComponentGroupManager _componentGroupManager;
        private readonly IDictionary<IRevitModel, GclDoc> _docs = new Dictionary<IRevitModel, GclDoc>();

        public GclSession(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager)
        {
            _revitModelManager = revitModelManager;
            _componentGroupManager = componentGroupManager;
        }

        /// <summary>
        /// The document of the current project model; null without one.
        /// </summary>
        public IGclDoc ActiveDoc
        {
            get { return GetDoc(_revitModelManager.CurrentModel); }
        }

        public IDictionary<Guid, IGclDoc> Docs
        {
            get
            {
                var docs = new Dictionary<Guid, IGclDoc>();
                foreach (var model in _revitModelManager.RevitModels)
                {
                    var doc = GetDoc(model);
                    docs[doc.Id] = doc;
                }
                return docs;
            }
        }

        /// <summary>
        /// A model keeps its document for the session, so what the cost program sets on it stays.
        /// </summary>
        private GclDoc GetDoc(IRevitModel model)
        {
            if (model == null)
            {
                return null;
            }
            GclDoc doc;
            if (!_docs.TryGetValue(model, out doc))
            {
                doc = new GclDoc(model, _componentGroupManager);
                _docs.Add(model, doc);
            }
            return doc;
        }
    }
}
