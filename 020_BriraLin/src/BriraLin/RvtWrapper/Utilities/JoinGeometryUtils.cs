/*
 * Unwraps the document and elements with ToRvtDb_Document and ToRvtDb_Element and forwards each
 * call to the host's JoinGeometryUtils. Queries return a bool or ids wrapped into a new list.
 * JoinGeometry, SwitchJoinOrder and UnjoinGeometry change the model, so the host expects them
 * inside an open transaction.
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
    /// Shared MEF part: the joins of element geometry, kept by the host.
    /// </summary>
    [Export(typeof(IJoinGeometryUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class JoinGeometryUtils : IJoinGeometryUtils
    {
        public bool AreElementsJoined(IDocument doc, IElement element1, IElement element2)
        {
            return Rvt.JoinGeometryUtils.AreElementsJoined(doc.ToRvtDb_Document(), element1.ToRvtDb_Element(), element2.ToRvtDb_Element());
        }

        public ICollection<IElementId> GetJoinedElements(IDocument doc, IElement element)
        {
            // Each returned host id is wrapped with the Wrap extension into a new list, detached
            // from the host's collection.
            return Rvt.JoinGeometryUtils.GetJoinedElements(doc.ToRvtDb_Document(), element.ToRvtDb_Element()).Select(id => id.Wrap()).ToList();
        }

        public bool IsCuttingElementInJoin(IDocument doc, IElement cuttingElement, IElement cutElement)
        {
            // Order matters: the first element is asked about as the cutter of the second, and
            // swapping them asks the reverse.
            return Rvt.JoinGeometryUtils.IsCuttingElementInJoin(doc.ToRvtDb_Document(), cuttingElement.ToRvtDb_Element(), cutElement.ToRvtDb_Element());
        }

        public void JoinGeometry(IDocument doc, IElement element1, IElement element2)
        {
            Rvt.JoinGeometryUtils.JoinGeometry(doc.ToRvtDb_Document(), element1.ToRvtDb_Element(), element2.ToRvtDb_Element());
        }

        /// <summary>
        /// Swaps which of the two joined elements cuts the other.
        /// </summary>
        public void SwitchJoinOrder(IDocument doc, IElement element1, IElement element2)
        {
            Rvt.JoinGeometryUtils.SwitchJoinOrder(doc.ToRvtDb_Document(), element1.ToRvtDb_Element(), element2.ToRvtDb_Element());
        }

        public void UnjoinGeometry(IDocument doc, IElement element1, IElement element2)
        {
            Rvt.JoinGeometryUtils.UnjoinGeometry(doc.ToRvtDb_Document(), element1.ToRvtDb_Element(), element2.ToRvtDb_Element());
        }
    }
}
