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

        internal APIObject(Autodesk.Revit.DB.APIObject c)
        {
            this.rvtAPIObject = c;
        }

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
