// A stand-in for the Revit API: rooms, areas and their boundaries, and spatial tags.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum SpatialElementBoundaryLocation { Finish = 0, Center = 1, CoreBoundary = 2, CoreCenter = 3 }

    public class SpatialElementBoundaryOptions : APIObject
    {
        public SpatialElementBoundaryLocation SpatialElementBoundaryLocation { get; set; }
        public bool StoreFreeBoundaryFaces { get; set; }
    }

    /// <summary>A piece of a room's boundary and the element bounding it there (a wall whose location line runs along it).</summary>
    public class BoundarySegment : APIObject
    {
        internal BoundarySegment(Curve c, Element e) { Curve = c; Element = e; }
        public Curve Curve { get; }
        public Curve GetCurve() => Curve;
        public Element Element { get; }
        public ElementId ElementId => Element?.Id ?? ElementId.InvalidElementId;
        /// <summary>
        /// Always the invalid id in this stub, unlike Revit, which gives the element's id inside
        /// the linked model when the boundary comes from a link.
        /// </summary>
        public ElementId LinkElementId => ElementId.InvalidElementId;
            public Element GetElement(Document document) => Element == null ? null : document.GetElement(Element.Id);
    }

    /// <summary>A room or area: its boundary loops (as the model gives them) on its level, and what they enclose.</summary>
    public class SpatialElement : Element
    {
        internal readonly List<CurveLoop> boundary = new List<CurveLoop>();
        internal SpatialElement(Document d, BuiltInCategory c, ElementId level, IEnumerable<CurveLoop> loops) : base(d, c)
        {
            levelId = level;
            boundary.AddRange(loops);
            P(BuiltInParameter.ROOM_LEVEL_ID, StorageType.ElementId, ParameterType.Invalid, () => levelId);
            P(BuiltInParameter.ROOM_NAME, StorageType.String, ParameterType.Text, () => Name);
            P(BuiltInParameter.ROOM_NUMBER, StorageType.String, ParameterType.Text, "");
            P(BuiltInParameter.ROOM_AREA, StorageType.Double, ParameterType.Area, () => Area);
            P(BuiltInParameter.ROOM_PERIMETER, StorageType.Double, ParameterType.Length, () => Perimeter);
            if (boundary.Count > 0) Location = new LocationPoint(Geo.Centroid(boundary[0].Points(), XYZ.BasisZ), 0) { owner = this };
        }
        public string Number { get => get_Parameter(BuiltInParameter.ROOM_NUMBER).AsString(); set => get_Parameter(BuiltInParameter.ROOM_NUMBER).Set(value); }
        public Level Level => Document.GetElement(levelId) as Level;
        public double Area => Geo.NetArea(boundary);
        public double Perimeter => boundary.Sum(l => l.GetExactLength());
        /// <summary>
        /// The options are ignored in this stub, so the segments always follow the loops as stored,
        /// unlike Revit, where the chosen boundary location (finish, center, core) moves the
        /// curves.
        /// </summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options = null) =>
            boundary.Select(l => (IList<BoundarySegment>)l.Select(c => new BoundarySegment(c.Clone(), Bounding(c))).ToList()).ToList();
        private Element Bounding(Curve c)
        {
            var mid = c.Evaluate(0.5, true);
            return Document.Elements.OfType<Wall>().FirstOrDefault(w =>
            {
                var lc = ((LocationCurve)w.Location).Curve;
                var r = lc.Project(new XYZ(mid.X, mid.Y, lc.GetEndPoint(0).Z));
                return r.Distance <= w.Width / 2 + 1e-3 && Math.Abs(lc.ComputeDerivatives(r.Parameter, false).BasisX.Normalize().CrossProduct(c.ComputeDerivatives(0.5, true).BasisX.Normalize()).Z) < 1e-3;
            });
        }
    }

    public class Area : SpatialElement
    {
        internal Area(Document d, ElementId level, IEnumerable<CurveLoop> loops) : base(d, BuiltInCategory.OST_Areas, level, loops) { }
        public AreaScheme AreaScheme { get; internal set; }
    }

    public class AreaScheme : Element
    {
        internal AreaScheme(Document d) : base(d, BuiltInCategory.OST_AreaSchemes) { }
        public bool IsGrossBuildingArea { get; internal set; }
    }

    public class SpatialElementTag : Element
    {
        internal SpatialElementTag(Document d, BuiltInCategory c, View view) : base(d, c) { OwnerViewId = view?.Id ?? ElementId.InvalidElementId; }
        public View View => Document.GetElement(OwnerViewId) as View;
        public bool HasLeader { get; set; }
    }

    public class PlanTopology : APIObject
    {
        internal PlanTopology(Document d, Level level) { doc = d; this.level = level; }
        private readonly Document doc; private readonly Level level;
        public Level Level => level;
        /// <summary>The closed circuits of the plan: here, the boundaries of the rooms on the level.</summary>
        public PlanCircuitSet Circuits
        {
            get
            {
                var s = new PlanCircuitSet();
                // Only rooms are added in this stub, so IsRoomLocated is true for every circuit
                // here, unlike Revit, where enclosed regions with no room in them are circuits
                // too.
                foreach (var r in doc.Elements.OfType<Architecture.Room>().Where(r => r.LevelId == level.Id)) s.Append(new PlanCircuit(r));
                return s;
            }
        }
            /// <summary>The rooms on the plan's level.</summary>
        public ICollection<ElementId> GetRoomIds() => doc.Elements.OfType<Architecture.Room>().Where(r => r.LevelId == level.Id).Select(r => r.Id).ToList();
    }

    public class PlanCircuit : APIObject
    {
        internal PlanCircuit(SpatialElement r) { room = r; }
        internal readonly SpatialElement room;
        public double Area => room.Area;
        public bool IsRoomLocated => room is Architecture.Room;
        public int SideNum => room.boundary.Sum(l => l.NumberOfCurves());
    }

    public class PlanCircuitSet : ApiArray<PlanCircuit> { }
}

namespace Autodesk.Revit.DB.Architecture
{
    using System.Collections.Generic;
    using System.Linq;

    public class Room : SpatialElement
    {
        internal Room(Document d, ElementId level, IEnumerable<CurveLoop> loops) : base(d, BuiltInCategory.OST_Rooms, level, loops)
        {
            P(BuiltInParameter.ROOM_UPPER_OFFSET, StorageType.Double, ParameterType.Length, 0.0);
            P(BuiltInParameter.ROOM_VOLUME, StorageType.Double, ParameterType.Volume, () => Volume);
        }
        public double UnboundedHeight => D(BuiltInParameter.ROOM_UPPER_OFFSET);
        public double BaseOffset { get; set; }
        public double Volume => BuildSolid()?.Volume ?? 0;
        internal override Solid BuildSolid()
        {
            if (boundary.Count == 0 || UnboundedHeight <= 0) return null;
            var z = LevelZ(levelId) + BaseOffset;
            var loops = boundary.Select(l => CurveLoop.CreateViaTransform(l, Transform.CreateTranslation(new XYZ(0, 0, z - l.curves[0].GetEndPoint(0).Z)))).ToList();
            return GeometryCreationUtilities.CreateExtrusionGeometry(loops, XYZ.BasisZ, UnboundedHeight);
        }
        public GeometryElement ClosedShell => get_Geometry(new Options());
        public bool IsPointInRoom(XYZ point) => BuildSolid()?.contains(point) ?? false;
    }

    public class RoomTagType : FamilySymbol { internal RoomTagType(Document d, Family f) : base(d, f, BuiltInCategory.OST_RoomTags) { } }

    public class RoomTag : SpatialElementTag
    {
        internal RoomTag(Document d, Room room, View view) : base(d, BuiltInCategory.OST_RoomTags, view) { Room = room; }
        public Room Room { get; }
        public RoomTagType RoomTagType { get => Document.GetElement(typeId) as RoomTagType; set => ChangeTypeId(value.Id); }
    }
}
