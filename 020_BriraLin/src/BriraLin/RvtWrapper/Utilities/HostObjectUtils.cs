/*
 * Unwraps the host object with ToRvtDb_Element and casts it to the host's HostObject. It then asks
 * the host for the face references and wraps each one into a new list.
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
    /// Shared MEF part: references to the top, bottom and side faces of host elements.
    /// </summary>
    [Export(typeof(IHostObjectUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HostObjectUtils : IHostObjectUtils
    {
        public IList<IReference> GetBottomFaces(IHostObject hostObject)
        {
            // The explicit cast throws InvalidCastException when the element is not a host
            // HostObject.
            return Rvt.HostObjectUtils.GetBottomFaces((Rvt.HostObject)hostObject.ToRvtDb_Element()).Select(r => Utils.Wrap<IReference>(r)).ToList();
        }

        public IList<IReference> GetSideFaces(IHostObject hostObject, ShellLayerType shellLayerType)
        {
            // ShellLayerType is cast by numeric value to the host's enum, so both enums must keep
            // equal values.
            return Rvt.HostObjectUtils.GetSideFaces((Rvt.HostObject)hostObject.ToRvtDb_Element(), (Rvt.ShellLayerType)shellLayerType).Select(r => Utils.Wrap<IReference>(r)).ToList();
        }

        public IList<IReference> GetTopFaces(IHostObject hostObject)
        {
            return Rvt.HostObjectUtils.GetTopFaces((Rvt.HostObject)hostObject.ToRvtDb_Element()).Select(r => Utils.Wrap<IReference>(r)).ToList();
        }
    }
}
