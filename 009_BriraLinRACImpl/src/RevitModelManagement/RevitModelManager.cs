/*
 * Holds the shared list of tracked models and remembers the first model it creates as the active
 * one. Models are found by document equality, CheckRevitModelOrCreate adds a model for a valid
 * attached document that has none, and Clear resets both the list and the active model.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;

using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;

namespace RevitModelManagement
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IRevitModelManager))]
    class RevitModelManager : IRevitModelManager
    {
        #region Fields

        #endregion //Fields

        #region Properties
        /// <summary>
        /// Created once in the constructor and never replaced; callers add to and remove from it
        /// directly.
        /// </summary>
        public IList<IRevitModel> RevitModels { get; private set; }
        public IRevitModel ActiveRevitModel { get; private set; }
        #endregion //Properties

        #region Constructors
        private RevitModelManager()
        {
            RevitModels = new List<IRevitModel>();
        }
        #endregion //Constructors

        #region Methods
        /// <summary>
        /// Returns the first model whose ProjectDocument Equals doc, or null if there is none.
        /// </summary>
        public IRevitModel GetRevitModel(IDocument doc)
        {
            IRevitModel result = RevitModels
              .Where(rm => rm.ProjectDocument.Equals(doc))
              .FirstOrDefault<IRevitModel>();

            return result;
        }
        public bool CheckRevitModelOrCreate(IDocument doc)
        {
            bool newModelChecked = false;

            if (doc != null)
            {
                // The result reflects only whether doc is attached and valid, not whether a model
                // was created.
                newModelChecked = !doc.IsDetached && doc.IsValidObjectR;
                if (newModelChecked)
                {
                    IRevitModel rm = GetRevitModel(doc);

                    if (rm == null)
                    {
                        rm = new BriraLin.RAC.Core.Data.RevitModel.RevitModel() { ProjectDocument = doc };
                        RevitModels.Add(rm);

                        // Only the first model created after construction or Clear becomes active;
                        // later ones leave it unchanged.
                        if (ActiveRevitModel == null)
                        {
                            ActiveRevitModel = rm;
                        }
                    }
                }
            }

            return newModelChecked;
        }
        public void Clear()
        {
            RevitModels.Clear();
            ActiveRevitModel = null;
        }
        private void OnRevitModelOpened()
        {
            EventHandler temp = RevitModelOpened;
            if (temp != null)
                temp(this, EventArgs.Empty);
        }
        #endregion //Methods

        #region Events
        public event EventHandler RevitModelOpened;
        #endregion //Events

        public System.Xml.Linq.XElement CompGroupOutput { get; set; }
    }
}
