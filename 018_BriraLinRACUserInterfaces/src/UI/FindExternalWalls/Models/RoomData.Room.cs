using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    /// <summary>
    /// The other half of a room of the storey: the room, its model file and level, its boundary
    /// segments by number, each with the wall it runs along and the walls bound to it.
    /// </summary>
    public partial class RoomData
    {
        private IDictionary<int, BoundingSegment> boundingSegments;

        /// <summary>
        /// A room with its boundary segments (each with the element that bounds it).
        /// </summary>
        public RoomData(IRoom room)
            : this(room.GetBoundarySegments().SelectMany(loop => loop)
                .Select(segment => new BoundingSegment(new EdgeInformation(segment.GetCurve()), BoundingElementId(room, segment))))
        {
            this.Room = room;
        }

        public IRoom Room { get; private set; }

        /// <summary>The path of the model file the room is in.</summary>
        public string DocPath
        {
            get { return this.Room == null ? null : this.Room.Document.PathName; }
        }

        public ILevel Level
        {
            get { return this.Room == null ? null : this.Room.Level; }
        }

        /// <summary>The boundary segments by their number.</summary>
        public IDictionary<int, BoundingSegment> BoundingSegments
        {
            get
            {
                if (this.boundingSegments == null)
                {
                    var segments = this.WallSegmentList ?? new List<BoundingSegment>();
                    this.boundingSegments = segments.Select((segment, index) => new KeyValuePair<int, BoundingSegment>(index, segment))
                        .ToDictionary(pair => pair.Key, pair => pair.Value);
                }
                return this.boundingSegments;
            }
        }

        private static IElementId BoundingElementId(IRoom room, IBoundarySegment segment)
        {
            var element = segment.GetElement(room.Document);
            return element == null ? null : element.Id;
        }

        public partial class BoundingSegment
        {
            /// <summary>The ids of the walls bound to the segment (null while none is).</summary>
            public List<int> Binding { get; set; }

            /// <summary>The segment's edge, from its start.</summary>
            public EdgeInformation StartEdge
            {
                get { return this.Curve; }
            }

            /// <summary>The segment's edge run the other way, from its end.</summary>
            public EdgeInformation EndEdge
            {
                get { return this.Curve == null ? null : new EdgeInformation(this.Curve.EndPoint, this.Curve.StartPoint, -this.Curve.Bulge) { }; }
            }
        }
    }
}
