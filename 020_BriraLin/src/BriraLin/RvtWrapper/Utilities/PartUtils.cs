/*
 * Converts wrapper ids with ToRvtDb_ElementId into new host id lists, forwards them to the host's
 * PartUtils, and wraps any returned ids. AreElementsValidForCreateParts lets a caller check a set
 * of ids before CreateParts, which changes the model.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Rvt = Autodesk.Revit.DB;

namespace BriraLin.RvtWrapper.Utilities
{
    /// <summary>
    /// Shared MEF part: the parts the host divides elements into.
    /// </summary>
    [Export(typeof(IPartUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PartUtils : IPartUtils
    {
        public bool AreElementsValidForCreateParts(IDocument doc, ICollection<IElementId> ids)
        {
            return Rvt.PartUtils.AreElementsValidForCreateParts(doc.ToRvtDb_Document(), ids.Select(id => id.ToRvtDb_ElementId()).ToList());
        }

        public void CreateParts(IDocument doc, ICollection<IElementId> ids)
        {
            Rvt.PartUtils.CreateParts(doc.ToRvtDb_Document(), ids.Select(id => id.ToRvtDb_ElementId()).ToList());
        }

        public bool HasAssociatedParts(IDocument doc, IElementId id)
        {
            return Rvt.PartUtils.HasAssociatedParts(doc.ToRvtDb_Document(), id.ToRvtDb_ElementId());
        }

        public ICollection<IElementId> GetAssociatedParts(IDocument doc, IElementId id, bool useLinkedFile, bool useLocalFile)
        {
            // Both flags go to the host unchanged, and each returned part id is wrapped into a new
            // list.
            return Rvt.PartUtils.GetAssociatedParts(doc.ToRvtDb_Document(), id.ToRvtDb_ElementId(), useLinkedFile, useLocalFile).Select(partId => partId.Wrap()).ToList();
        }
    }
}
