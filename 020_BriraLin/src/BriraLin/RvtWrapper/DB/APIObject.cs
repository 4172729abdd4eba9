using System;
using Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Base for wrappers that hold one native API object; subclasses read it through RvtAPIObject
    /// and cast it to their own native type.
    /// </summary>
    public class APIObject : BriraLin.RvtWrapper.Core.DB.IAPIObject, IDisposable
    {
        private Autodesk.Revit.DB.APIObject rvtAPIObject;
        public Autodesk.Revit.DB.APIObject RvtAPIObject
        {
            get
            {
                return this.rvtAPIObject;
            }
            internal set
            {
                this.rvtAPIObject = value;
            }
        }

        internal APIObject(Autodesk.Revit.DB.APIObject apiObject)
        {
            this.rvtAPIObject = apiObject;
        }

        /// <summary>
        /// For wrappers made without their native object; the wrapper mapping binds it afterwards
        /// through RvtAPIObject.
        /// </summary>
        protected APIObject()
        {
        }

        /// <summary>The native object under the names the derived wrappers read it by.</summary>
        internal Autodesk.Revit.DB.APIObject InternalObject
        {
            get
            {
                return this.rvtAPIObject;
            }
        }

        internal Autodesk.Revit.DB.APIObject Value => this.rvtAPIObject;
        internal Autodesk.Revit.DB.APIObject RevitAPIObject => this.rvtAPIObject;
        internal Autodesk.Revit.DB.APIObject ctx => this.rvtAPIObject;
        internal Autodesk.Revit.DB.APIObject RvtObject => this.rvtAPIObject;
        internal Autodesk.Revit.DB.APIObject APIObj => this.rvtAPIObject;

        public void Dispose()
        {
            // Only drops the reference, so any later member access on this wrapper throws a null
            // reference exception.
            this.rvtAPIObject = null;
        }

        /**<summary>Indicates whether the objectIs read-only.</summary>*/
        public bool IsReadOnly
        {
            get
            {
                return this.rvtAPIObject.IsReadOnly;
            }
        }
    }
}
