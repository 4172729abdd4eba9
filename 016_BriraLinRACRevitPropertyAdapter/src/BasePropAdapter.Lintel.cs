using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    public abstract partial class BasePropAdapter
    {
        /// <summary>The geometry joins of the model, where the host supplies them.</summary>
        [Import(AllowDefault = true)]
        public IJoinGeometryUtils JoinGeometryUtils { get; set; }

        /// <summary>Whether an opening is cut into the element (it hosts an opening).</summary>
        protected bool IsContainsRectificationHole(IElement f)
        {
            IHostObject host = f as IHostObject;
            return host != null && f.Document != null
                && host.FindInserts(true, false, true, false).Any(id => f.Document.GetElement(id) is IOpening);
        }

        /// <summary>Whether another element joined to this one cuts it; false where the joins can't be read.</summary>
        protected bool IsCut(IElement f)
        {
            if (JoinGeometryUtils == null || f == null || f.Document == null)
            {
                return false;
            }
            return JoinGeometryUtils.GetJoinedElements(f.Document, f)
                .Select(id => f.Document.GetElement(id))
                .Any(other => other != null && JoinGeometryUtils.IsCuttingElementInJoin(f.Document, other, f));
        }
    }
}
