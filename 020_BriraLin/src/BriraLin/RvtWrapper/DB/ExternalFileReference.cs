/*
 * Presents a Revit external file reference through IExternalFileReference: paths and the
 * referencing element id come back as new wrapper objects on every call, and status, reference
 * type and path type are converted by casting between enums.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using bimDB = BriraLin.RvtWrapper.Core.DB;
    using DB = Autodesk.Revit.DB;
    class ExternalFileReference : bimDB.IExternalFileReference
    {
        #region Public Programming Interface

        public bimDB.IModelPath GetAbsolutePath()
        {
            return new ModelPath( this.RvtExternalFileReference.GetAbsolutePath() );
        }

        public bimDB.LinkedFileStatus GetLinkedFileStatus()
        {
            // The cast maps by numeric value, so it relies on the wrapper's LinkedFileStatus
            // members having the same values as Revit's; the same holds for the two enum
            // properties below.
            return (bimDB.LinkedFileStatus)this.RvtExternalFileReference.GetLinkedFileStatus();
        }

        public bimDB.IModelPath GetPath()
        {
            return new ModelPath( this.RvtExternalFileReference.GetPath() );
        }

        public bimDB.IElementId GetReferencingId()
        {
            return new ElementId( this.RvtExternalFileReference.GetReferencingId() );
        }

        public bimDB.ExternalFileReferenceType ExternalFileReferenceType
        {
            get { return (bimDB.ExternalFileReferenceType)this.RvtExternalFileReference.ExternalFileReferenceType; }
        }

        public bimDB.PathType PathType
        {
            get { return (bimDB.PathType)this.RvtExternalFileReference.PathType; }
        }

        #endregion

        #region Internal Members

        internal ExternalFileReference( DB.ExternalFileReference externalFileReference )
        {
            // The Revit object is stored as given, with no null check.
            this.RvtExternalFileReference = externalFileReference;
        }

        internal DB.ExternalFileReference RvtExternalFileReference { get; private set; }

        #endregion
    }
}
