/*
 * Exposes the host's solid splitting and transforming as one shared exported part: each wrapper
 * argument is unwrapped to its host object, the host computes, and the results are wrapped again.
 */
using System.Collections.Generic;
using System.Linq;
using Rvt = Autodesk.Revit.DB;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.Utilities
{
    [Export(typeof(ISolidUtils))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SolidUtils : ISolidUtils
    {
        public IList<ISolid> SplitVolumes(ISolid solid)
        {
            // The solid must be backed by a host solid, or the cast throws.
            IList<Rvt.Solid> rvtSolids = Rvt.SolidUtils.SplitVolumes((Rvt.Solid)Convert.getRevitObject(solid));
            // Each resulting piece is wrapped as a new Solid in a new list.
            return rvtSolids.Select(rvtSolid => (ISolid) new Solid(rvtSolid)).ToList();
        }

        public ISolid CreateTransformed(ISolid solid, ITransform transform)
        {
            return new Solid(Rvt.SolidUtils.CreateTransformed((Rvt.Solid)Convert.getRevitObject(solid), (Rvt.Transform)Convert.getRevitObject(transform)));
        }
    }
}
