// A stand-in for the Revit API: elements of the in-memory document and the geometry they compute from their parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public partial class Element : APIObject
    {
        internal readonly List<Parameter> parms = new List<Parameter>();
        internal readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();
        internal bool deleted;
        internal ElementId typeId = ElementId.InvalidElementId;
        internal ElementId levelId = ElementId.InvalidElementId;
        internal Category category;
        private string name = "";

        /// <summary>Makes the element and adds it to the document (undone when the transaction rolls back).</summary>
        internal Element(Document document, BuiltInCategory cat)
        {
            Document = document;
            category = cat == BuiltInCategory.INVALID ? null : document.Settings.Categories.get_Item(cat);
            Id = document.AddElement(this);
            UniqueId = Guid.NewGuid().ToString() + "-" + Id.IntegerValue.ToString("x8");
            P(BuiltInParameter.ELEM_CATEGORY_PARAM, StorageType.ElementId, ParameterType.Invalid, () => Category?.Id ?? ElementId.InvalidElementId);
            P(BuiltInParameter.ALL_MODEL_MARK, StorageType.String, ParameterType.Text, "");
            P(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, StorageType.String, ParameterType.Text, "");
            // The phases it is created and demolished in: the model keeps none (no phase).
            P(BuiltInParameter.PHASE_CREATED, StorageType.ElementId, ParameterType.Invalid, ElementId.InvalidElementId);
            P(BuiltInParameter.PHASE_DEMOLISHED, StorageType.ElementId, ParameterType.Invalid, ElementId.InvalidElementId);
        }
        public Document Document { get; }
        public ElementId Id { get; }
        public string UniqueId { get; internal set; }
        /// <summary>The name given, else (for instances) their type's name, as the host shows it.</summary>
        public virtual string Name { get => name != "" || this is ElementType ? name : Document.GetElement(typeId)?.Name ?? ""; set { Document.Journal(() => { var old = name; return () => name = old; }); name = value; } }
        internal void InitName(string n) => name = n;
        internal string OwnName => name;
        public Category Category => category;
        public virtual ElementId LevelId => levelId;
        public Location Location { get; internal set; }
        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;
        public ElementId GroupId { get; internal set; } = ElementId.InvalidElementId;
        public bool Pinned { get; set; }
        public override bool IsValidObject => !deleted;
        public ParameterSet Parameters { get { var s = new ParameterSet(); parms.ForEach(s.Append); return s; } }
        public Parameter get_Parameter(BuiltInParameter parameterId) => parms.FirstOrDefault(p => p.Definition is InternalDefinition d && d.BuiltInParameter == parameterId);
        public Parameter get_Parameter(string name) => LookupParameter(name);
        public Parameter get_Parameter(Definition definition) => parms.FirstOrDefault(p => p.Definition == definition) ?? LookupParameter(definition.Name);
        public Parameter get_Parameter(Guid guid) => parms.FirstOrDefault(p => p.Definition is ExternalDefinition d && d.GUID == guid);
        public Parameter LookupParameter(string name) => parms.FirstOrDefault(p => p.Definition.Name == name);
        public IList<Parameter> GetParameters(string name) => parms.Where(p => p.Definition.Name == name).ToList();
        public ElementId GetTypeId() => typeId;
        public virtual void ChangeTypeId(ElementId typeId) { Document.Journal(() => { var old = this.typeId; return () => this.typeId = old; }); this.typeId = typeId; }
        public ICollection<ElementId> GetValidTypes() => Document.Elements.Where(e => e.GetType() == Document.GetElement(typeId)?.GetType()).Select(e => e.Id).ToList();

        /// <summary>The element's solid, made anew from its present parameters; null for elements without one.</summary>
        internal virtual Solid BuildSolid() => null;
        /// <summary>
        /// The options are ignored in this stub, so detail level, view and whether references are
        /// computed have no effect, whereas Revit uses them to shape the geometry it returns. The
        /// result is the freshly built solid, or null when the element builds none.
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            var s = BuildSolid();
            return s == null ? null : new GeometryElement(new GeometryObject[] { s });
        }
        public GeometryElement Geometry(Options options) => get_Geometry(options);
        /// <summary>
        /// The view is ignored here and the box is always that of the rebuilt solid. Revit gives
        /// the box as seen in the given view, and the model extents only when the view is null.
        /// </summary>
        public virtual BoundingBoxXYZ get_BoundingBox(View view) => BuildSolid()?.GetBoundingBox();
        /// <summary>For a surface reference with a point, the face of the element's solid that holds the point; else the solid.</summary>
        public GeometryObject GetGeometryObjectFromReference(Reference reference) =>
            reference.ElementReferenceType == ElementReferenceType.REFERENCE_TYPE_SURFACE && reference.GlobalPoint != null
                ? BuildSolid()?.Faces.Cast<Face>().FirstOrDefault(f => f.Project(reference.GlobalPoint)?.Distance < 1e-6) : BuildSolid();
        public ICollection<ElementId> GetGeneratingElementIds(GeometryObject geometryObject) => new List<ElementId> { Id };
        /// <summary>
        /// This stub always returns an empty list, whereas Revit returns the ids of the materials
        /// on the element's geometry, or its paint materials when asked.
        /// </summary>
        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials) => new List<ElementId>();
        public bool CanBeHidden(View view) => view != null && Category != null;
        public bool IsHidden(View view) => view != null && view.hidden.Contains(Id);
        /// <summary>The elements that depend on this one: the hosted inserts and the elements of this type, passing <paramref name="filter"/>.</summary>
        public IList<ElementId> GetDependentElements(ElementFilter filter) =>
            Document.Elements.Where(e => e != this && (e.typeId == Id || (e as FamilyInstance)?.hostId == Id) && (filter == null || filter.PassesFilter(e))).Select(e => e.Id).ToList();
        public Entity GetEntity(Schema schema) => entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();
        public void SetEntity(Entity entity)
        {
            var g = entity.Schema.GUID;
            Document.Journal(() => { entities.TryGetValue(g, out var old); return () => { if (old == null) entities.Remove(g); else entities[g] = old; }; });
            entities[g] = entity;
            if (!Entity.holders.Contains(this)) Entity.holders.Add(this);
        }
        public bool DeleteEntity(Schema schema) { var had = entities.Remove(schema.GUID); return had; }

        internal Parameter P(BuiltInParameter bip, StorageType st, ParameterType pt, object value, bool readOnly = false)
        {
            var p = new Parameter(this, new InternalDefinition(Names.Of(bip), pt, bip), st, value, readOnly);
            parms.Add(p); return p;
        }
        internal Parameter P(BuiltInParameter bip, StorageType st, ParameterType pt, Func<object> computed)
        {
            var p = new Parameter(this, new InternalDefinition(Names.Of(bip), pt, bip), st, null, true, computed);
            parms.Add(p); return p;
        }
        /// <summary>A parameter under a name of its own (a family or project parameter).</summary>
        internal Parameter Named(string name, StorageType st, ParameterType pt, object value)
        {
            var p = LookupParameter(name);
            if (p != null) { p.Init(value); return p; }
            p = new Parameter(this, new Definition(name, pt, BuiltInParameterGroup.PG_DATA), st, value, false);
            parms.Add(p); return p;
        }
        internal double D(BuiltInParameter bip) => get_Parameter(bip)?.AsDouble() ?? 0;
        internal ElementId Id_(BuiltInParameter bip) => get_Parameter(bip)?.AsElementId() ?? ElementId.InvalidElementId;
        internal double LevelZ(ElementId level) => (Document.GetElement(level) as Level)?.Elevation ?? 0;
        public override string ToString() => GetType().Name + " " + Id;
    }

    /// <summary>The display names of the built-in parameters the stand-in gives its elements (a Chinese-language host, as the code expects).</summary>
    internal static class Names
    {
        private static readonly Dictionary<BuiltInParameter, string> map = new Dictionary<BuiltInParameter, string>
        {
            { BuiltInParameter.ELEM_CATEGORY_PARAM, "类别" }, { BuiltInParameter.ALL_MODEL_MARK, "标记" }, { BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS, "注释" },
            { BuiltInParameter.SYMBOL_NAME_PARAM, "类型名称" }, { BuiltInParameter.ALL_MODEL_FAMILY_NAME, "族名称" }, { BuiltInParameter.LEVEL_ELEV, "立面" },
            { BuiltInParameter.WALL_BASE_CONSTRAINT, "底部限制条件" }, { BuiltInParameter.WALL_BASE_OFFSET, "底部偏移" }, { BuiltInParameter.WALL_HEIGHT_TYPE, "顶部约束" },
            { BuiltInParameter.WALL_TOP_OFFSET, "顶部偏移" }, { BuiltInParameter.WALL_USER_HEIGHT_PARAM, "无连接高度" }, { BuiltInParameter.CURVE_ELEM_LENGTH, "长度" },
            { BuiltInParameter.HOST_AREA_COMPUTED, "面积" }, { BuiltInParameter.HOST_VOLUME_COMPUTED, "体积" }, { BuiltInParameter.HOST_PERIMETER_COMPUTED, "周长" },
            { BuiltInParameter.WALL_ATTR_WIDTH_PARAM, "宽度" }, { BuiltInParameter.LEVEL_PARAM, "标高" }, { BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, "自标高的高度偏移" },
            { BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM, "厚度" }, { BuiltInParameter.FLOOR_DEFAULT_THICKNESS_PARAM, "默认的厚度" },
            { BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, "底部标高" }, { BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, "底部偏移" },
            { BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, "顶部标高" }, { BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, "顶部偏移" }, { BuiltInParameter.FAMILY_LEVEL_PARAM, "标高" },
            { BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, "参照标高" }, { BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP, "顶部高程" },
            { BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, "底高度" }, { BuiltInParameter.FAMILY_WIDTH_PARAM, "宽度" }, { BuiltInParameter.FAMILY_HEIGHT_PARAM, "高度" },
            { BuiltInParameter.ROOM_NAME, "名称" }, { BuiltInParameter.ROOM_NUMBER, "编号" }, { BuiltInParameter.ROOM_AREA, "面积" }, { BuiltInParameter.ROOM_PERIMETER, "周长" },
            { BuiltInParameter.ROOM_VOLUME, "体积" }, { BuiltInParameter.ROOM_UPPER_OFFSET, "高度偏移" }, { BuiltInParameter.ROOM_LEVEL_ID, "标高" },
        };
        /// <summary>
        /// A parameter missing from the map takes its enum member's name here, whereas Revit shows
        /// a localized display name for every built-in parameter.
        /// </summary>
        internal static string Of(BuiltInParameter p) => map.TryGetValue(p, out var n) ? n : p.ToString();
    }

    public class ElementType : Element
    {
        internal string familyName = "";
        internal ElementType(Document document, BuiltInCategory cat) : base(document, cat)
        {
            P(BuiltInParameter.SYMBOL_NAME_PARAM, StorageType.String, ParameterType.Text, () => Name);
            P(BuiltInParameter.ALL_MODEL_FAMILY_NAME, StorageType.String, ParameterType.Text, () => FamilyName);
        }
        public virtual string FamilyName => familyName;
        public bool CanBeDeleted => true;
        /// <summary>A copy of this type under a new name, with its parameter values.</summary>
        public virtual ElementType Duplicate(string name)
        {
            if (Document.Elements.OfType<ElementType>().Any(t => t.GetType() == GetType() && t.Name == name))
                throw new Exceptions.ArgumentException("The name is already in use for this element type.");
            var copy = Blank();
            copy.InitName(name); copy.familyName = familyName;
            foreach (var p in parms.Where(x => !x.IsReadOnly)) copy.Named(p.Definition.Name, p.StorageType, p.Definition.ParameterType, p.Value);
            return copy;
        }
        /// <summary>A new type of the same kind, for <see cref="Duplicate"/>.</summary>
        internal virtual ElementType Blank() => throw new Exceptions.InvalidOperationException("This type cannot be duplicated.");
            /// <summary>The types of the document this one may be swapped for: those of the same kind and category, itself included.</summary>
        public ICollection<ElementId> GetSimilarTypes() => Document.Elements.OfType<ElementType>().Where(t => t.GetType() == GetType() && Equals(t.Category?.Id, Category?.Id)).Select(t => t.Id).ToList();
    }

    public class HostObjAttributes : ElementType
    {
        internal CompoundStructure structure;
        internal HostObjAttributes(Document d, BuiltInCategory c) : base(d, c) { }
        public CompoundStructure GetCompoundStructure() => structure?.Copy();
        public void SetCompoundStructure(CompoundStructure structure) { Document.Journal(() => { var old = this.structure; return () => this.structure = old; }); this.structure = structure?.Copy(); }
    }

    public enum WallKind { Unknown = -1, Basic = 0, Curtain = 1, Stacked = 2 }

    public class WallType : HostObjAttributes
    {
        internal WallType(Document d, double width) : base(d, BuiltInCategory.OST_Walls)
        {
            familyName = "基本墙";
            P(BuiltInParameter.WALL_ATTR_WIDTH_PARAM, StorageType.Double, ParameterType.Length, () => Width);
            // The type's height kind, as the structural model names it (text; none set).
            Named("高度类型", StorageType.String, ParameterType.Text, "");
            structure = CompoundStructure.CreateSingleLayerCompoundStructure(MaterialFunctionAssignment.Structure, width, ElementId.InvalidElementId);
        }
        internal override ElementType Blank() => new WallType(Document, Width) { structure = structure?.Copy(), Kind = Kind };
        /// <summary>The sum of the layers of the type's structure.</summary>
        public double Width => structure?.GetWidth() ?? 0;
        public WallKind Kind { get; internal set; } = WallKind.Basic;
    }


    public class FloorType : HostObjAttributes
    {
        internal FloorType(Document d, double thickness) : base(d, BuiltInCategory.OST_Floors)
        {
            familyName = "楼板";
            structure = CompoundStructure.CreateSingleLayerCompoundStructure(MaterialFunctionAssignment.Structure, thickness, ElementId.InvalidElementId);
            P(BuiltInParameter.FLOOR_DEFAULT_THICKNESS_PARAM, StorageType.Double, ParameterType.Length, () => structure?.GetWidth() ?? 0);
        }
        internal override ElementType Blank() => new FloorType(Document, 0) { structure = structure?.Copy() };
        public bool IsFoundationSlab { get; internal set; }
    }

    public class RoofType : HostObjAttributes { internal RoofType(Document d) : base(d, BuiltInCategory.OST_Roofs) { } }

    public class Grid : DatumPlane
    {
        private readonly Curve curve;
        internal Grid(Document d, Curve c) : base(d, BuiltInCategory.OST_Grids) { curve = c; }
        public Curve Curve => curve.Clone();
        public static Grid Create(Document document, Line line) => new Grid(document, line);
        public static Grid Create(Document document, Arc arc) => new Grid(document, arc);
    }

    public class Level : DatumPlane
    {
        internal Level(Document d, double elevation) : base(d, BuiltInCategory.OST_Levels)
        {
            P(BuiltInParameter.LEVEL_ELEV, StorageType.Double, ParameterType.Length, elevation);
        }
        public double Elevation { get => D(BuiltInParameter.LEVEL_ELEV); set => get_Parameter(BuiltInParameter.LEVEL_ELEV).Set(value); }
        /// <summary>
        /// This stub returns the same value as Elevation. In Revit, ProjectElevation is measured
        /// from the project base point and Elevation from the level's elevation base, so the two
        /// can differ.
        /// </summary>
        public double ProjectElevation => Elevation;
        public static Level Create(Document document, double elevation) => new Level(document, elevation) { };
            public Reference PlaneReference => new Reference(this);
    }

    public class DatumPlane : Element
    {
        internal DatumPlane(Document d, BuiltInCategory c) : base(d, c) { }
        /// <summary>
        /// This stub always returns true, whatever the view or the datum's extents, whereas Revit
        /// reports whether those extents are visible in the view.
        /// </summary>
        public bool IsExtentsAlongViewDirVisible(View view) => true;
    }

    /// <summary>A wall made on a face of a mass (none is created by the model file).</summary>
    public class FaceWall : HostObject
    {
        internal FaceWall(Document d) : base(d, BuiltInCategory.OST_Walls) { }
    }

    public class HostObject : Element
    {
        internal HostObject(Document d, BuiltInCategory c) : base(d, c) { }
        /// <summary>The ids of the doors, windows and openings hosted by this element.</summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document.Elements.OfType<FamilyInstance>().Where(f => f.hostId == Id).Select(f => f.Id).ToList();
        internal Solid Minus(Solid s, IEnumerable<Solid> cuts)
        {
            foreach (var c in cuts)
                if (s.IsBoxShaped && c != null && c.IsBoxShaped) s = BooleanOperationsUtils.ExecuteBooleanOperation(s, c, BooleanOperationsType.Difference);
            return s;
        }
        internal IEnumerable<FamilyInstance> Inserts => Document.Elements.OfType<FamilyInstance>().Where(f => f.hostId == Id);
    }

    public class Wall : HostObject
    {
        internal Wall(Document d, Curve location, WallType type, ElementId level, double height) : base(d, BuiltInCategory.OST_Walls)
        {
            Location = new LocationCurve(this, location);
            typeId = type?.Id ?? ElementId.InvalidElementId;
            P(BuiltInParameter.WALL_BASE_CONSTRAINT, StorageType.ElementId, ParameterType.Invalid, level);
            P(BuiltInParameter.WALL_BASE_OFFSET, StorageType.Double, ParameterType.Length, 0.0);
            P(BuiltInParameter.WALL_HEIGHT_TYPE, StorageType.ElementId, ParameterType.Invalid, ElementId.InvalidElementId);
            P(BuiltInParameter.WALL_TOP_OFFSET, StorageType.Double, ParameterType.Length, 0.0);
            P(BuiltInParameter.WALL_USER_HEIGHT_PARAM, StorageType.Double, ParameterType.Length, height);
            P(BuiltInParameter.CURVE_ELEM_LENGTH, StorageType.Double, ParameterType.Length, () => ((LocationCurve)Location).Curve.Length);
            P(BuiltInParameter.HOST_AREA_COMPUTED, StorageType.Double, ParameterType.Area, () => ((LocationCurve)Location).Curve.Length * Height - Inserts.Sum(i => i.OpeningWidth * i.OpeningHeight));
            P(BuiltInParameter.HOST_VOLUME_COMPUTED, StorageType.Double, ParameterType.Volume, () => BuildSolid()?.Volume ?? 0);
        }
        public override ElementId LevelId => Id_(BuiltInParameter.WALL_BASE_CONSTRAINT);
        public WallType WallType { get => Document.GetElement(typeId) as WallType; set => ChangeTypeId(value.Id); }
        public double Width => WallType?.Width ?? 0;
        public bool Flipped { get; private set; }
        public void Flip() { Document.Journal(() => () => Flipped = !Flipped); Flipped = !Flipped; Document.Touch(Id, null, true); }
        public StructuralWallUsage StructuralUsage { get; set; }
        /// <summary>
        /// This stub always returns null, even when Kind is Curtain, whereas Revit returns the grid
        /// of a curtain wall.
        /// </summary>
        public CurtainGrid CurtainGrid => null;
        /// <summary>
        /// This stub always returns an empty list, whereas Revit returns the member walls of a
        /// stacked wall.
        /// </summary>
        public IList<ElementId> GetStackedWallMemberIds() => new List<ElementId>();
        public XYZ Orientation
        {
            get
            {
                var c = ((LocationCurve)Location).Curve;
                var dir = c.ComputeDerivatives(0.5, true).BasisX.Normalize();
                var o = dir.CrossProduct(XYZ.BasisZ).Negate();
                return Flipped ? o.Negate() : o;
            }
        }
        internal double BaseZ => LevelZ(LevelId) + D(BuiltInParameter.WALL_BASE_OFFSET);
        /// <summary>Up to the top level (plus top offset) where one is set, else the unconnected height.</summary>
        internal double Height
        {
            get
            {
                var top = Id_(BuiltInParameter.WALL_HEIGHT_TYPE);
                return Document.GetElement(top) is Level l ? l.Elevation + D(BuiltInParameter.WALL_TOP_OFFSET) - BaseZ : D(BuiltInParameter.WALL_USER_HEIGHT_PARAM);
            }
        }
        /// <summary>The location line's band of the type's width, from the base up by the height, less the hosted openings.</summary>
        internal override Solid BuildSolid()
        {
            var c = ((LocationCurve)Location).Curve;
            if (Width <= 0 || Height <= 0) return null;
            // drawn from its top down, so that its first horizontal face is its top (the wall geometry reads it so)
            var t = Transform.CreateTranslation(new XYZ(0, 0, BaseZ + Height - c.GetEndPoint(0).Z));
            var loop = Band(c.CreateTransformed(t), Width);
            var s = GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, -XYZ.BasisZ, Height);
            return Minus(s, Inserts.Select(i => i.OpeningBox()));
        }
        internal static CurveLoop Band(Curve c, double w)
        {
            if (c is Arc a)
            {
                var r0 = Arc.Create(a.Center, a.Radius - w / 2, a.GetEndParameter(0), a.GetEndParameter(1), a.XDirection, a.YDirection);
                var r1 = Arc.Create(a.Center, a.Radius + w / 2, a.GetEndParameter(0), a.GetEndParameter(1), a.XDirection, a.YDirection);
                return CurveLoop.Create(new List<Curve> { r0, Line.CreateBound(r0.GetEndPoint(1), r1.GetEndPoint(1)), r1.CreateReversed(), Line.CreateBound(r1.GetEndPoint(0), r0.GetEndPoint(0)) });
            }
            return CurveLoop.CreateViaThicken(Line.CreateBound(c.GetEndPoint(0), c.GetEndPoint(1)), w, XYZ.BasisZ);
        }
        public static Wall Create(Document document, Curve curve, ElementId levelId, bool structural) =>
            Create(document, curve, document.DefaultType<WallType>()?.Id, levelId, 10, 0, false, structural);
        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            var w = new Wall(document, curve, document.GetElement(wallTypeId) as WallType, levelId, height);
            w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).Init(offset);
            if (flip) w.Flip();
            w.StructuralUsage = structural ? StructuralWallUsage.Bearing : StructuralWallUsage.NonBearing;
            return w;
        }
        /// <summary>A wall along the first (horizontal) curve of a profile, as high as the profile.</summary>
        public static Wall Create(Document document, IList<Curve> profile, bool structural) =>
            Create(document, profile, document.DefaultType<WallType>()?.Id, document.Elements.OfType<Level>().OrderBy(l => l.Elevation).FirstOrDefault()?.Id ?? ElementId.InvalidElementId, structural);
        /// <summary>
        /// Revit builds a wall whose elevation follows the given profile. This stub keeps only a
        /// rectangle: it runs along the curve lying at the profile's lowest Z (else the first
        /// curve), is as high as the profile's Z range, and is offset from the level by that lowest
        /// Z. For example, curves spanning Z 3 to 12 on a level at 2 give a height of 9 and a base
        /// offset of 1.
        /// </summary>
        public static Wall Create(Document document, IList<Curve> profile, ElementId wallTypeId, ElementId levelId, bool structural)
        {
            var pts = profile.SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) }).ToList();
            double z0 = pts.Min(p => p.Z), z1 = pts.Max(p => p.Z);
            var bottom = profile.FirstOrDefault(c => Math.Abs(c.GetEndPoint(0).Z - z0) < 1e-6 && Math.Abs(c.GetEndPoint(1).Z - z0) < 1e-6) ?? profile[0];
            var w = Create(document, bottom, wallTypeId, levelId, z1 - z0, z0 - ((document.GetElement(levelId) as Level)?.Elevation ?? 0), false, structural);
            return w;
        }
    }

    public class CeilingAndFloor : HostObject { internal CeilingAndFloor(Document d, BuiltInCategory c) : base(d, c) { } }

    public class Floor : CeilingAndFloor
    {
        internal readonly List<CurveLoop> boundary = new List<CurveLoop>();
        internal Floor(Document d, IEnumerable<CurveLoop> loops, FloorType type, ElementId level) : base(d, BuiltInCategory.OST_Floors)
        {
            boundary.AddRange(loops);
            typeId = type?.Id ?? ElementId.InvalidElementId;
            levelId = level;
            P(BuiltInParameter.LEVEL_PARAM, StorageType.ElementId, ParameterType.Invalid, () => levelId);
            P(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, StorageType.Double, ParameterType.Length, 0.0);
            // The offset from the level under the name the add-in sets it by (it adds to the height above the level).
            P(BuiltInParameter.LEVEL_OFFSET_PARAM, StorageType.Double, ParameterType.Length, 0.0);
            P(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM, StorageType.Double, ParameterType.Length, () => FloorType?.GetCompoundStructure()?.GetWidth() ?? 0);
            P(BuiltInParameter.HOST_AREA_COMPUTED, StorageType.Double, ParameterType.Area, () => Geo.NetArea(boundary));
            P(BuiltInParameter.HOST_PERIMETER_COMPUTED, StorageType.Double, ParameterType.Length, () => boundary.Sum(l => l.GetExactLength()));
            P(BuiltInParameter.HOST_VOLUME_COMPUTED, StorageType.Double, ParameterType.Volume, () => BuildSolid()?.Volume ?? 0);
        }
        public FloorType FloorType { get => Document.GetElement(typeId) as FloorType; set => ChangeTypeId(value.Id); }
        public SlabShapeEditor SlabShapeEditor => new SlabShapeEditor(this);
        internal double TopZ => LevelZ(levelId) + D(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM) + D(BuiltInParameter.LEVEL_OFFSET_PARAM);
        /// <summary>The boundary at the top of the floor, extruded down by the type's thickness.</summary>
        internal override Solid BuildSolid()
        {
            var th = D(BuiltInParameter.FLOOR_ATTR_THICKNESS_PARAM);
            if (th <= 0 || boundary.Count == 0) return null;
            var loops = boundary.Select(l => CurveLoop.CreateViaTransform(l, Transform.CreateTranslation(new XYZ(0, 0, TopZ - l.curves[0].GetEndPoint(0).Z)))).ToList();
            return Minus(GeometryCreationUtilities.CreateExtrusionGeometry(loops, -XYZ.BasisZ, th), Inserts.Select(i => i.OpeningBox()));
        }
        public CompoundStructure GetCompoundStructure() => FloorType?.GetCompoundStructure();
    }

    public class Ceiling : CeilingAndFloor { internal Ceiling(Document d) : base(d, BuiltInCategory.OST_Ceilings) { } }

    public class RoofBase : HostObject
    {
        internal RoofBase(Document d) : base(d, BuiltInCategory.OST_Roofs) { }
        public RoofType RoofType { get => Document.GetElement(typeId) as RoofType; set => ChangeTypeId(value.Id); }
    }

    public class FootPrintRoof : RoofBase
    {
        internal FootPrintRoof(Document d) : base(d) { }
        private readonly Dictionary<ElementId, bool> definesSlope = new Dictionary<ElementId, bool>();
        private readonly Dictionary<ElementId, double> offset = new Dictionary<ElementId, double>(), slopeAngle = new Dictionary<ElementId, double>();
        public CurtainGridSet CurtainGrids => new CurtainGridSet();
        public bool get_DefinesSlope(ModelCurve curve) => definesSlope.TryGetValue(curve.Id, out var v) && v;
        public void set_DefinesSlope(ModelCurve curve, bool value) => definesSlope[curve.Id] = value;
        public double get_Offset(ModelCurve curve) => offset.TryGetValue(curve.Id, out var v) ? v : 0;
        public void set_Offset(ModelCurve curve, double value) => offset[curve.Id] = value;
        public double get_SlopeAngle(ModelCurve curve) => slopeAngle.TryGetValue(curve.Id, out var v) ? v : 0;
        public void set_SlopeAngle(ModelCurve curve, double value) => slopeAngle[curve.Id] = value;
    }

    public class Family : Element
    {
        internal Family(Document d, BuiltInCategory cat, string name) : base(d, BuiltInCategory.INVALID) { FamilyCategory = d.Settings.Categories.get_Item(cat); InitName(name); }
        public Category FamilyCategory { get; set; }
        /// <summary>
        /// These three flags are fixed in this stub, whereas Revit reports whether the family
        /// really is in-place, user-created or editable.
        /// </summary>
        public bool IsInPlace => false;
        public bool IsUserCreated => true;
        public bool IsEditable => true;
        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(Document.Elements.OfType<FamilySymbol>().Where(s => s.familyId == Id).Select(s => s.Id));
        public FamilySymbolSet Symbols { get { var s = new FamilySymbolSet(); foreach (var e in Document.Elements.OfType<FamilySymbol>().Where(x => x.familyId == Id)) s.Insert(e); return s; } }
    }

    public class FamilySymbolSet : ApiArray<FamilySymbol> { public bool Insert(FamilySymbol item) { Append(item); return true; } }

    public class InsertableObject : ElementType { internal InsertableObject(Document d, BuiltInCategory c) : base(d, c) { } }

    public class FamilySymbol : InsertableObject
    {
        internal ElementId familyId;
        internal FamilySymbol(Document d, Family family, BuiltInCategory cat) : base(d, cat) { familyId = family.Id; familyName = family.Name; }
        public Family Family => Document.GetElement(familyId) as Family;
        /// <summary>
        /// Every symbol starts active here, and Activate only sets the flag. In Revit an unplaced
        /// symbol can be inactive and must be activated before instances of it are placed.
        /// </summary>
        public bool IsActive { get; private set; } = true;
        public void Activate() { IsActive = true; }
        internal override ElementType Blank() => new FamilySymbol(Document, Family, (BuiltInCategory)Category.Id.IntegerValue);
    }

    public class Instance : Element
    {
        internal Instance(Document d, BuiltInCategory c) : base(d, c) { }
        public virtual Transform GetTransform() => Transform.Identity;
    }

    /// <summary>
    /// A family instance: columns, beams, doors, windows and other families. Its solid is a box from its type's
    /// sizes ("b" and "h" for columns and beams, width and height for doors and windows).
    /// </summary>
    public class FamilyInstance : Instance
    {
        internal ElementId hostId = ElementId.InvalidElementId;
        internal FamilyInstance(Document d, FamilySymbol symbol, Location location, ElementId level, Element host, StructuralType st)
            : base(d, symbol == null ? BuiltInCategory.OST_GenericModel : (BuiltInCategory)symbol.Category.Id.IntegerValue)
        {
            typeId = symbol?.Id ?? ElementId.InvalidElementId; levelId = level; hostId = host?.Id ?? ElementId.InvalidElementId; StructuralType = st;
            Location = location; if (location != null) location.owner = this;
            InitName(symbol?.Name ?? "");
            var cat = (BuiltInCategory)(Category?.Id.IntegerValue ?? 0);
            P(BuiltInParameter.FAMILY_LEVEL_PARAM, StorageType.ElementId, ParameterType.Invalid, () => levelId);
            if (cat == BuiltInCategory.OST_StructuralColumns || cat == BuiltInCategory.OST_Columns)
            {
                P(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, StorageType.ElementId, ParameterType.Invalid, level);
                P(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, StorageType.Double, ParameterType.Length, 0.0);
                P(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, StorageType.ElementId, ParameterType.Invalid, level);
                P(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, StorageType.Double, ParameterType.Length, 0.0);
            }
            else if (cat == BuiltInCategory.OST_StructuralFraming)
            {
                P(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM, StorageType.ElementId, ParameterType.Invalid, () => levelId);
                P(BuiltInParameter.STRUCTURAL_ELEVATION_AT_TOP, StorageType.Double, ParameterType.Length, () => (Location as LocationCurve)?.Curve.GetEndPoint(0).Z ?? 0);
                P(BuiltInParameter.CURVE_ELEM_LENGTH, StorageType.Double, ParameterType.Length, () => (Location as LocationCurve)?.Curve.Length ?? 0);
            }
            else if (cat == BuiltInCategory.OST_Doors || cat == BuiltInCategory.OST_Windows)
                P(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, StorageType.Double, ParameterType.Length, 0.0);
            P(BuiltInParameter.HOST_VOLUME_COMPUTED, StorageType.Double, ParameterType.Volume, () => BuildSolid()?.Volume ?? 0);
        }
        public FamilySymbol Symbol { get => Document.GetElement(typeId) as FamilySymbol; set => ChangeTypeId(value.Id); }
        public Element Host => Document.GetElement(hostId);
        public StructuralType StructuralType { get; }
        public Element SuperComponent { get; internal set; }
        public ICollection<ElementId> GetSubComponentIds() => Document.Elements.OfType<FamilyInstance>().Where(f => f.SuperComponent == this).Select(f => f.Id).ToList();
        public bool HandFlipped { get; private set; }
        public bool FacingFlipped { get; private set; }
        /// <summary>
        /// This stub always returns null, whereas Revit returns the MEP model of an MEP family
        /// instance.
        /// </summary>
        public MEPModel MEPModel => null;
        public Architecture.Room Room => Document.Elements.OfType<Architecture.Room>().FirstOrDefault(r => r.IsPointInRoom(LocPoint));
        private XYZ LocPoint => (Location as LocationPoint)?.Point ?? (Location as LocationCurve)?.Curve.Evaluate(0.5, true) ?? XYZ.Zero;
        private double Rot => (Location as LocationPoint)?.Rotation ?? 0;
        public XYZ HandOrientation => (Host is Wall w ? ((LocationCurve)w.Location).Curve.ComputeDerivatives(0.5, true).BasisX.Normalize() : new XYZ(Math.Cos(Rot), Math.Sin(Rot), 0)).Multiply(HandFlipped ? -1 : 1);
        public XYZ FacingOrientation => (Host is Wall w ? w.Orientation : new XYZ(-Math.Sin(Rot), Math.Cos(Rot), 0)).Multiply(FacingFlipped ? -1 : 1);
        public override Transform GetTransform()
        {
            var t = Transform.Identity;
            t.Origin = LocPoint; t.BasisX = HandOrientation; t.BasisY = FacingOrientation; t.BasisZ = XYZ.BasisZ;
            return t;
        }
        private double Size(params string[] names)
        {
            foreach (var n in names)
            {
                var p = LookupParameter(n) ?? Symbol?.LookupParameter(n);
                if (p != null) return p.AsDouble();
            }
            return 0;
        }
        internal double OpeningWidth => Size("宽度", "Width", "b");
        internal double OpeningHeight => Size("高度", "Height", "h");
        /// <summary>The opening a door or window cuts: its width along the wall, through the wall's thickness, from the sill up by its height.</summary>
        internal Solid OpeningBox()
        {
            if (!(Host is Wall w) || OpeningWidth <= 0 || OpeningHeight <= 0) return null;
            var p = LocPoint; var along = HandOrientation.Normalize(); var across = along.CrossProduct(XYZ.BasisZ);
            var z = w.BaseZ + D(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM);
            var c = new XYZ(p.X, p.Y, z);
            return Box(c, along, across, OpeningWidth, w.Width + 1e-3, OpeningHeight);
        }
        private static Solid Box(XYZ baseCenter, XYZ along, XYZ across, double lenAlong, double lenAcross, double height)
        {
            var a = along.Multiply(lenAlong / 2); var b = across.Multiply(lenAcross / 2);
            var pts = new[] { baseCenter.Subtract(a).Subtract(b), baseCenter.Add(a).Subtract(b), baseCenter.Add(a).Add(b), baseCenter.Subtract(a).Add(b) };
            var loop = CurveLoop.Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(pts[i], pts[(i + 1) % 4])).ToList());
            return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, XYZ.BasisZ, height);
        }
        /// <summary>Columns: b × h about the point, base to top level. Beams: b wide, h deep under the line. Doors and windows: their opening.</summary>
        internal override Solid BuildSolid()
        {
            var cat = (BuiltInCategory)(Category?.Id.IntegerValue ?? 0);
            if (cat == BuiltInCategory.OST_Doors || cat == BuiltInCategory.OST_Windows) return OpeningBox();
            double b = Size("b", "宽度", "Width"), h = Size("h", "深度", "Depth", "高度", "Height");
            if (b <= 0 || h <= 0) return null;
            if (Location is LocationCurve lc)
            {
                var c = lc.Curve; var p0 = c.GetEndPoint(0); var dir = c.GetEndPoint(1).Subtract(p0).Normalize();
                var side = XYZ.BasisZ.CrossProduct(dir).Normalize();
                if (side.IsZeroLength()) side = XYZ.BasisX;
                var up = dir.CrossProduct(side).Normalize();
                if (up.Z < 0) up = up.Negate();
                // its top face (b wide along the line) extruded down by h: the first face is the top, whose longest edge
                // runs along the beam (008's line geometry takes its centre line from the first face's longest edge)
                var p1 = p0.Add(dir.Multiply(c.Length));
                var pts = new[] { p0.Subtract(side.Multiply(b / 2)), p1.Subtract(side.Multiply(b / 2)), p1.Add(side.Multiply(b / 2)), p0.Add(side.Multiply(b / 2)) };
                var loop = CurveLoop.Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(pts[i], pts[(i + 1) % 4])).ToList());
                return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, up.Negate(), h);
            }
            double z0 = LevelZ(Id_(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM)) + D(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
            double z1 = LevelZ(Id_(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM)) + D(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
            if (get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM) == null) { z0 = LevelZ(levelId); z1 = z0 + Size("高度", "Height"); }
            if (z1 - z0 <= 0) return null;
            var p = LocPoint;
            return Box(new XYZ(p.X, p.Y, z0), new XYZ(Math.Cos(Rot), Math.Sin(Rot), 0), new XYZ(-Math.Sin(Rot), Math.Cos(Rot), 0), b, h, z1 - z0);
        }
            public Structure.StructuralInstanceUsage StructuralUsage { get; set; }
        /// <summary>Doors and windows (hosted or placed by a point) can be flipped.</summary>
        public bool CanFlipFacing => hostId != ElementId.InvalidElementId || Location is LocationPoint;
        public bool CanFlipHand => CanFlipFacing;
        public bool FlipFacing() { if (!CanFlipFacing) return false; Document.Journal(() => () => FacingFlipped = !FacingFlipped); FacingFlipped = !FacingFlipped; Document.Touch(Id, null, true); return true; }
        public bool FlipHand() { if (!CanFlipHand) return false; Document.Journal(() => () => HandFlipped = !HandFlipped); HandFlipped = !HandFlipped; Document.Touch(Id, null, true); return true; }
        /// <summary>The geometry before it is cut or joined: the same solid here, where instances are not cut.</summary>
        public GeometryElement GetOriginalGeometry(Options options) => get_Geometry(options);
        public GeometryElement GetOriginalGeometry() => get_Geometry(new Options());
    }

    public class Mullion : FamilyInstance { internal Mullion(Document d) : base(d, null, null, ElementId.InvalidElementId, null, StructuralType.NonStructural) { } }

    public abstract class Location : APIObject
    {
        internal Element owner;
        public abstract bool Move(XYZ translation);
        public abstract bool Rotate(Line axis, double angle);
    }

    public class LocationPoint : Location
    {
        private XYZ point; private double rotation;
        internal LocationPoint(XYZ p, double rot) { point = p; rotation = rot; }
        public XYZ Point { get => point; set { Keep(); point = value; } }
        public double Rotation => rotation;
        private void Keep() { owner?.Document.Journal(() => { var p = point; var r = rotation; return () => { point = p; rotation = r; }; }); owner?.Document.Touch(owner.Id, null, true); }
        public override bool Move(XYZ translation) { Point = point.Add(translation); return true; }
        public override bool Rotate(Line axis, double angle)
        {
            Keep();
            point = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin).OfPoint(point);
            rotation += angle * Math.Sign(axis.Direction.Z == 0 ? 1 : axis.Direction.Z);
            return true;
        }
    }

    public enum JoinType { None = -1, Abut = 0, Miter = 1, SquareOff = 2, Extension = 3 }

    public class LocationCurve : Location
    {
        private Curve curve;
        private readonly JoinType[] joins = new JoinType[2];
        internal LocationCurve(Element owner, Curve c) { this.owner = owner; curve = c; }
        public Curve Curve
        {
            get => curve;
            set { owner?.Document.Journal(() => { var old = curve; return () => curve = old; }); curve = value; owner?.Document.Touch(owner.Id, null, true); }
        }
        public JoinType get_JoinType(int end) => joins[end];
        public void set_JoinType(int end, JoinType type) => joins[end] = type;
        /// <summary>The other elements whose location curves meet this one's end.</summary>
        public ElementArray get_ElementsAtJoin(int end)
        {
            var a = new ElementArray();
            var p = curve.GetEndPoint(end);
            foreach (var e in owner.Document.Elements)
                if (e != owner && e.Location is LocationCurve lc && (lc.curve.GetEndPoint(0).IsAlmostEqualTo(p, 1e-3) || lc.curve.GetEndPoint(1).IsAlmostEqualTo(p, 1e-3)))
                    a.Append(e);
            return a;
        }
        public override bool Move(XYZ translation) { Curve = curve.CreateTransformed(Transform.CreateTranslation(translation)); return true; }
        public override bool Rotate(Line axis, double angle) { Curve = curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin)); return true; }
    }

    public class ElementArray : ApiArray<Element> { }

    public class ElementSet : ApiArray<Element>
    {
        public bool Insert(Element item) { if (Contains(item)) return false; Append(item); return true; }
        public bool Contains(Element item) => Items.Any(e => e.Id == item.Id);
        public int Erase(Element item) => Items.RemoveAll(e => e.Id == item.Id);
    }
}
