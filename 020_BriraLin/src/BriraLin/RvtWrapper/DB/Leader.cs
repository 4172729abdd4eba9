/*
 * Exposes a Revit leader's elbow and end points through the wrapper XYZ type, converting points
 * with ToXYZ on every read and ToRevitXYZ on every write. The only state kept is the wrapped Revit
 * leader, so each property reads and writes that Revit object directly.
 */
using BriraLin.RvtWrapper.Core.DB;
using RvtLeader = Autodesk.Revit.DB.Leader;
using System.Runtime.CompilerServices;

namespace BriraLin.RvtWrapper.DB
{
    class Leader : ILeader
    {
        /// <summary>
        /// Set only by the internal constructor; every property goes through this object.
        /// </summary>
        internal RvtLeader RvtLeader { [MethodImpl( MethodImplOptions.NoInlining )] get; [MethodImpl( MethodImplOptions.NoInlining )] private set; }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal Leader( RvtLeader leader )
        {
            this.RvtLeader = leader;
        }

        public XYZ Elbow
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return this.RvtLeader.Elbow.ToXYZ(); }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set { this.RvtLeader.Elbow = value.ToRevitXYZ(); }
        }
        public XYZ End
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return this.RvtLeader.End.ToXYZ(); }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set { this.RvtLeader.End = value.ToRevitXYZ(); }
        }
    }
}
