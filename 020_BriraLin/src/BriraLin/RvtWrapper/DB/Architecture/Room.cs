/*
 * Wraps a Revit room as a spatial element and adds room-specific reads: its closed shell geometry,
 * its level looked up through the owning document, and its boundary curves. Each getter builds a
 * new wrapper or list on every access, so nothing is cached and each result reflects the room at
 * the time of the call.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB.Architecture;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

using RvtRoom = Autodesk.Revit.DB.Architecture.Room;

namespace BriraLin.RvtWrapper.DB.Architecture
{
    [TypeMatcher( typeof( RvtRoom ), typeof( IRoom ), typeof( Room ) )]
    class Room : SpatialElement, IRoom
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public Room( RvtRoom room )
            : base( room )
        {
        }

        public IGeometryElement ClosedShell
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return new GeometryElement( this.RvtRoom.ClosedShell ); }
        }

        /// <summary>
        /// The level the room is placed on (null when it is on none).
        /// </summary>
        public ILevel Level
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return this.Document.GetElement( this.LevelId ) as ILevel; }
        }

        /// <summary>
        /// The curves of the room's boundary segments at the walls' centre lines, its loops one after the other.
        /// </summary>
        public System.Collections.Generic.IList<ICurve> BoundaryLines
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                var lines = new System.Collections.Generic.List<ICurve>();
                // Nothing marks where one loop ends and the next begins. For example, a room with
                // an outer loop of 4 segments and one inner loop of 3 gives a flat list of 7
                // curves.
                foreach ( var loop in this.GetBoundarySegments( new SpatialElementBoundaryOptions { SpatialElementBoundaryLocation = SpatialElementBoundaryLocation.Center } ) )
                {
                    foreach ( var segment in loop )
                    {
                        lines.Add( segment.GetCurve() );
                    }
                }
                return lines;
            }
        }

        internal RvtRoom RvtRoom
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                // The cast holds because the only constructor passes a Revit room to the base.
                return ( RvtRoom )this.RvtElement;
            }
        }
    }
}
