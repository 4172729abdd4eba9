using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.DB;
using Rvt = Autodesk.Revit.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.Utilities
{
    /// <summary>
    /// Exported as a shared MEF part, so every importer of ISolidSolidCutUtils receives the same
    /// instance.
    /// </summary>
    [Export(typeof(ISolidSolidCutUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SolidSolidCutUtils : ISolidSolidCutUtils
    {
        /// <summary>
        /// Returns the ids of the solids that cut element, each wrapped as an IElementId, in a new list
        /// that the caller owns.
        /// </summary>
        public ICollection<IElementId> GetCuttingSolids(IElement element)
        {
            List<IElementId> list = new List<IElementId>();
            // element is cast directly to the host element, so it must be backed by one or the cast
            // throws.
            foreach (Rvt.ElementId rvtId in Rvt.SolidSolidCutUtils.GetCuttingSolids((Rvt.Element)Convert.getRevitObject(element)))
            {
                list.Add(new ElementId(rvtId));
            }
            return list;
        }

        /// <summary>
        /// Mirror of GetCuttingSolids: returns the ids of the solids that element cuts, wrapped the same
        /// way.
        /// </summary>
        public ICollection<IElementId> GetSolidsBeingCut(IElement element)
        {
            List<IElementId> list = new List<IElementId>();
            foreach (Rvt.ElementId rvtId in Rvt.SolidSolidCutUtils.GetSolidsBeingCut((Rvt.Element)Convert.getRevitObject(element)))
            {
                list.Add(new ElementId(rvtId));
            }
            return list;
        }

        /// <summary>
        /// The document and both elements are passed to the host as they are, so all three must be
        /// backed by host objects.
        /// </summary>
        public void RemoveCutBetweenSolids(IDocument c, IElement d, IElement e)
        {
            Rvt.SolidSolidCutUtils.RemoveCutBetweenSolids((Rvt.Document)Convert.getRevitObject(c), (Rvt.Element)Convert.getRevitObject(d), (Rvt.Element)Convert.getRevitObject(e));
        }
    }
}
