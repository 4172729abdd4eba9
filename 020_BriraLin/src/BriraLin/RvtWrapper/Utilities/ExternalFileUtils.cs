/*
 * Exported through MEF as a single shared IExternalFileUtils instance, it unwraps the library's
 * document and element-id wrappers, calls Revit's static external-file utilities, and wraps the
 * results back into library types.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.DB;

namespace BriraLin.RvtWrapper.Utilities
{
    using bimDB = BriraLin.RvtWrapper.Core.DB;
    using DB = Autodesk.Revit.DB;
    [PartCreationPolicy( CreationPolicy.Shared )]
    [Export( typeof( IExternalFileUtils ) )]
    class ExternalFileUtils : IExternalFileUtils
    {
        #region Public Programming Interface

        public ICollection<IElementId> GetAllExternalFileReferences( bimDB.IDocument aDoc )
        {
            // Each Revit id becomes a new ElementId wrapper, and ToList materialises them so the
            // caller gets its own list, empty when Revit returns no ids.
            return DB.ExternalFileUtils.GetAllExternalFileReferences( ( (Document)aDoc ).RvtDocument ).
                Select( i => new ElementId( i ) ).Cast<IElementId>().ToList();
        }

        public IExternalFileReference GetExternalFileReference( IDocument aDoc,IElementId elemId )
        {
            return new ExternalFileReference(
                DB.ExternalFileUtils.GetExternalFileReference( ( (Document)aDoc ).RvtDocument,( (ElementId)elemId ).RvtElementId ) );
        }

        public bool IsExternalFileReference( IDocument aDoc, IElementId elemId )
        {
            return DB.ExternalFileUtils.IsExternalFileReference( ( (Document)aDoc ).RvtDocument, ( (ElementId)elemId ).RvtElementId );
        }

        #endregion
    }
}
