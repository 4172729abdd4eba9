/*
 * Exposes the current Revit document's elements, levels, element types and active model by
 * forwarding each call to the injected IRevitModelManager. GetAllElements is the only member that
 * adds logic: it keeps only elements that the imported creation application accepts and that carry
 * a named category. MEF builds one shared instance, passing the model manager through the
 * importing constructor and setting RvtApplication afterwards, so composition must finish before
 * GetAllElements is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Modeling.Core.RevitModelTrans.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Creation;

namespace BriraLin.RAC.RevitModelTrans
{
    #region IRevitDataManager

    /// <summary>
    /// Shared policy gives every importer in the container the same instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IRevitDataManager))]
    public class RevitDataManager : IRevitDataManager
    {
        private readonly IRevitModelManager _revitModelManager;

        /// <summary>
        /// A property import is filled by MEF after the constructor returns, so it is unset while
        /// the constructor runs.
        /// </summary>
        [Import]
        private ICreationApplication RvtApplication { get; set; }

        ICreationApplication _rvtApplication;
     
        [ImportingConstructor]
        internal RevitDataManager(IRevitModelManager revitModelManager)
        {
           _revitModelManager = revitModelManager;
           
        }

        public IList<IElement> GetCurrentDocElements()
        {
          return _revitModelManager.GetCurrentDocElements();
        }

        public IList<IElement> GetCurrentDocLevels()
        {
          return _revitModelManager.GetCurrentDocLevels();
        }

        public IDictionary<String, IList<IElement>> GetElementTypes(Boolean fitCriteria)
        {
          return _revitModelManager.GetElementTypes(fitCriteria);
        }

        public IList<IElement> GetAllElements()
        {
            // An element is kept only if IsCreationElement accepts it and its Category is non-null
            // with a non-empty Name. An element with a null Category is dropped before Name is
            // read.
            return _revitModelManager.GetAllElements().Where(element => RvtApplication.IsCreationElement(element)).ToList()
              .Where(element =>
              {
                if (element.Category == null)
                  return false;
                return !String.IsNullOrEmpty(element.Category.Name);
              }).ToList();
        }


        /// <summary>
        /// The project being edited: the active model.
        /// </summary>
        public IRevitModel Workspace
        {
            get { return _revitModelManager.ActiveRevitModel; }
        }

        /// <summary>
        /// The model analysed: the active model too (one model is edited and analysed at a time).
        /// </summary>
        public IRevitModel AnalysisModel
        {
            get { return _revitModelManager.ActiveRevitModel; }
        }
    }

    #endregion
}
