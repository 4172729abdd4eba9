/*
 * Abstract base for model creators. MEF property imports supply creation, geometry and
 * feet-conversion services, and the constructor stores the model that subclasses read through
 * GetRevitModel. Subclasses may also store an OR filter for instances.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.Utilities;

namespace App.Creation.Base
{
    abstract class ModelCreatorBase
    {
        /// <summary>
        /// MEF fills these properties after construction, so they are still null inside the
        /// constructor and in anything it calls.
        /// </summary>
        [Import]
        protected ICreationApplication CreationApplication { get;set;}

        [Import]
        protected IGeometryCreationUtilities GeometryUtilities { get;set;}

        [Import]
        protected IFeetUtils FeetUtilities { get;set;}

        private IRevitModel _revitModel;

        protected IRevitModel GetRevitModel()
        {
            return _revitModel;
        }

        private void SetRevitModel(IRevitModel value)
        {
            _revitModel = value;
        }

        /// <summary>
        /// Null until a subclass calls SetLogicalOrFilter; the getter returns whatever was set
        /// last.
        /// </summary>
        private ILogicalOrFilter _instanceFilter;

        protected ILogicalOrFilter GetLogicalOrFilter()
        {
            return _instanceFilter;
        }

        protected void SetLogicalOrFilter(ILogicalOrFilter value)
        {
            _instanceFilter = value;
        }

        protected ModelCreatorBase(IRevitModel doc)
        {
            SetRevitModel(doc);
        }

        protected bool IsModelInstanceValid(ModelInstance component)
        {
            return false;
        }
    }
}
