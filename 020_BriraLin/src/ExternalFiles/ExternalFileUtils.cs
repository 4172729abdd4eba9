/*
 * Wraps Revit's ExternalFileUtils queries behind IExternalFileUtils. It reads the Revit document
 * from doc.file and the id from elemId.basis, and wraps results in ElementId or
 * ExternalFileReference. It is stateless and exported through MEF as a shared instance.
 */
using RvtDB = Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.DB;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace ExternalFiles
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IExternalFileUtils))]
    class ExternalFileUtils : IExternalFileUtils
    {
        public ICollection<IElementId> GetAllExternalFileReferences(IDocument doc)
        {
            return RvtDB.ExternalFileUtils.GetAllExternalFileReferences(doc.file)
                .Select(id => new ElementId() { basis = id } as IElementId).ToList();
        }

        public IExternalFileReference GetExternalFileReference(IDocument doc, IElementId elemId)
        {
            var f = RvtDB.ExternalFileUtils.GetExternalFileReference(doc.file, elemId.basis);
            // A null Revit reference comes back as null rather than as a wrapper holding a null
            // basis, so callers must check the result for null.
            if (f == null)
                return null;

            return new ExternalFileReference() { basis = f };
        }

        public bool IsExternalFileReference(IDocument doc, IElementId elemId)
        {
            return RvtDB.ExternalFileUtils.IsExternalFileReference(doc.file, elemId.basis);
        }

        public ExternalFileUtils()
        {
        }
    }
}
