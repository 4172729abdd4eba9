// A stand-in for the Revit API: reads and writes the plain XML model file described in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Reads a &lt;model&gt; XML file into a Document and writes a document back out in the same
    /// form. Load picks a scale to feet from the units attribute: "ft" gives 1, "m" gives 1/0.3048,
    /// and any other value is read as millimetres. It then passes each child element, in file
    /// order, to Add. Add builds the element and records its id attribute in the Reader's key
    /// table, so later elements can refer to it as a level, type, host or top level. A key that has
    /// not been read yet resolves to the invalid id. After the elements, Load adds two area schemes
    /// and gives the gross one to areas and area plans that have none. It then sets the active view
    /// and clears the change record. Save goes through the document's elements and writes only the
    /// kinds it knows, in millimetres, with keys "e" plus the element id.
    /// </summary>
    internal static class ModelFile
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private class Reader
        {
            internal Document Doc;
            internal double Scale; // feet per file unit
            internal readonly Dictionary<string, Element> Keys = new Dictionary<string, Element>();
            internal double L(XElement x, string attr, double dflt = 0) => x.Attribute(attr) == null ? dflt : double.Parse((string)x.Attribute(attr), Inv) * Scale;
            internal XYZ Pt(string text, double z = 0)
            {
                var v = text.Split(',').Select(s => double.Parse(s.Trim(), Inv) * Scale).ToArray();
                return new XYZ(v[0], v[1], v.Length > 2 ? v[2] : z);
            }
            internal ElementId Ref(XElement x, string attr) => x.Attribute(attr) != null && Keys.TryGetValue((string)x.Attribute(attr), out var e) ? e.Id : ElementId.InvalidElementId;
            internal T Get<T>(XElement x, string attr) where T : Element => Doc.GetElement(Ref(x, attr)) as T;
            internal CurveLoop Loop(XElement loop, double z)
            {
                var pts = ((string)loop).Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(p => Pt(p, z)).ToList();
                return CurveLoop.Create(Enumerable.Range(0, pts.Count).Select(i => (Curve)Line.CreateBound(pts[i], pts[(i + 1) % pts.Count])).ToList());
            }
            internal Curve Path(XElement x, double z)
            {
                var a = Pt((string)x.Attribute("start"), z); var b = Pt((string)x.Attribute("end"), z);
                return x.Attribute("mid") == null ? (Curve)Line.CreateBound(a, b) : Arc.Create(a, b, Pt((string)x.Attribute("mid"), z));
            }
            /// <summary>The &lt;param name value type/&gt; children: named parameters of the element (lengths in file units).</summary>
            internal void Params(XElement x, Element e)
            {
                foreach (var p in x.Elements("param"))
                {
                    var name = (string)p.Attribute("name"); var v = (string)p.Attribute("value") ?? ""; var t = (string)p.Attribute("type") ?? "string";
                    switch (t)
                    {
                        case "length": e.Named(name, StorageType.Double, ParameterType.Length, double.Parse(v, Inv) * Scale); break;
                        case "area": e.Named(name, StorageType.Double, ParameterType.Area, double.Parse(v, Inv) * Scale * Scale); break;
                        case "volume": e.Named(name, StorageType.Double, ParameterType.Volume, double.Parse(v, Inv) * Scale * Scale * Scale); break;
                        case "double": e.Named(name, StorageType.Double, ParameterType.Number, double.Parse(v, Inv)); break;
                        case "int": e.Named(name, StorageType.Integer, ParameterType.Integer, int.Parse(v, Inv)); break;
                        case "id": e.Named(name, StorageType.ElementId, ParameterType.Invalid, Keys.TryGetValue(v, out var r) ? r.Id : ElementId.InvalidElementId); break;
                        default: e.Named(name, StorageType.String, ParameterType.Text, v); break;
                    }
                }
            }
        }

        internal static Document Load(ApplicationServices.Application app, string path)
        {
            XElement root;
            try { root = XDocument.Load(path).Root; }
            catch (Exception ex) { throw new Exceptions.FileNotFoundException("The model file cannot be read: " + ex.Message); }
            if (root == null || root.Name != "model") throw new Exceptions.InvalidOperationException("Not a model file: the root element must be <model>.");
            var doc = new Document(app, path);
            var units = (string)root.Attribute("units") ?? "mm";
            var r = new Reader { Doc = doc, Scale = units == "ft" ? 1 : units == "m" ? 1 / 0.3048 : 1 / 304.8 };
            if (root.Attribute("title") != null) { doc.Title = (string)root.Attribute("title"); doc.ProjectInformation.InitName(doc.Title); }
            doc.loading = true;
            try
            {
                foreach (var x in root.Elements()) Add(r, x);
                // The host's project template gives every project its area schemes, gross building areas first (the
                // file's areas and area plans are in that one), then rentable areas.
                var gross = new AreaScheme(doc) { IsGrossBuildingArea = true };
                gross.InitName("总建筑面积");
                new AreaScheme(doc).InitName("出租面积");
                foreach (var a in doc.Elements.OfType<Area>()) a.AreaScheme = a.AreaScheme ?? gross;
                foreach (var v in doc.Elements.OfType<ViewPlan>().Where(v => v.ViewType == ViewType.AreaPlan && v.areaSchemeId == ElementId.InvalidElementId)) v.areaSchemeId = gross.Id;
                doc.ActiveView = doc.Elements.OfType<View>().FirstOrDefault() ?? NewView(doc, r);
            }
            finally { doc.loading = false; }
            doc.ClearChanges();
            return doc;
        }

        private static View NewView(Document doc, Reader r)
        {
            var lvl = doc.Elements.OfType<Level>().OrderBy(l => l.Elevation).FirstOrDefault();
            var v = new ViewPlan(doc, ViewType.FloorPlan, lvl?.Id ?? ElementId.InvalidElementId);
            v.InitName(lvl?.Name ?? "平面");
            return v;
        }

        private static void Add(Reader r, XElement x)
        {
            var d = r.Doc;
            Element e = null;
            string key = (string)x.Attribute("id");
            ElementId level = r.Ref(x, "level");
            double baseZ = (d.GetElement(level) as Level)?.Elevation ?? 0;
            switch (x.Name.LocalName)
            {
                case "level": e = new Level(d, r.L(x, "elevation")); break;
                case "wallType": e = new WallType(d, r.L(x, "width")); break;
                case "floorType": e = new FloorType(d, r.L(x, "thickness")); break;
                case "family":
                    var cat = (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), (string)x.Attribute("category") ?? "OST_GenericModel");
                    var fam = new Family(d, cat, (string)x.Attribute("name") ?? "");
                    if (key != null) r.Keys[key] = fam;
                    foreach (var s in x.Elements("symbol"))
                    {
                        var sym = new FamilySymbol(d, fam, cat);
                        sym.InitName((string)s.Attribute("name") ?? "");
                        if (s.Attribute("uniqueId") != null) sym.UniqueId = (string)s.Attribute("uniqueId");
                        r.Params(s, sym);
                        if (s.Attribute("id") != null) r.Keys[(string)s.Attribute("id")] = sym;
                    }
                    return;
                case "wall":
                    var w = new Wall(d, r.Path(x, baseZ), r.Get<WallType>(x, "type"), level, r.L(x, "height"));
                    w.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).Init(r.L(x, "baseOffset"));
                    w.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Init(r.Ref(x, "topLevel"));
                    w.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).Init(r.L(x, "topOffset"));
                    e = w; break;
                case "floor":
                    var f = new Floor(d, x.Elements("loop").Select(l => r.Loop(l, baseZ)), r.Get<FloorType>(x, "type"), level);
                    f.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).Init(r.L(x, "offset"));
                    e = f; break;
                case "column":
                    var c = new FamilyInstance(d, r.Get<FamilySymbol>(x, "type"), new LocationPoint(r.Pt((string)x.Attribute("at"), baseZ), double.Parse((string)x.Attribute("rotation") ?? "0", Inv) * Math.PI / 180), level, null, StructuralType.Column);
                    c.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM)?.Init(r.L(x, "baseOffset"));
                    c.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM)?.Init(x.Attribute("topLevel") != null ? r.Ref(x, "topLevel") : level);
                    c.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM)?.Init(r.L(x, "topOffset"));
                    e = c; break;
                case "beam":
                    var lc = new LocationCurve(null, r.Path(x, baseZ + r.L(x, "offset")));
                    e = new FamilyInstance(d, r.Get<FamilySymbol>(x, "type"), lc, level, null, StructuralType.Beam); break;
                case "door":
                case "window":
                    var host = r.Get<Element>(x, "host");
                    var fi = new FamilyInstance(d, r.Get<FamilySymbol>(x, "type"), new LocationPoint(r.Pt((string)x.Attribute("at"), baseZ), 0), level, host, StructuralType.NonStructural);
                    fi.get_Parameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM)?.Init(r.L(x, "sill"));
                    e = fi; break;
                case "room":
                    var room = new Room(d, level, x.Elements("loop").Select(l => r.Loop(l, baseZ)));
                    room.get_Parameter(BuiltInParameter.ROOM_NUMBER).Init((string)x.Attribute("number") ?? "");
                    room.get_Parameter(BuiltInParameter.ROOM_UPPER_OFFSET).Init(r.L(x, "height"));
                    e = room; break;
                case "area":
                    e = new Area(d, level, x.Elements("loop").Select(l => r.Loop(l, baseZ))); break;
                case "stairs":
                    var st = new Stairs(d) { BaseElevation = baseZ + r.L(x, "baseOffset") };
                    st.levelId = level;
                    st.Height = (x.Attribute("topLevel") != null ? ((d.GetElement(r.Ref(x, "topLevel")) as Level)?.Elevation ?? 0) + r.L(x, "topOffset") : st.BaseElevation + r.L(x, "height")) - st.BaseElevation;
                    st.DesiredRisersNumber = x.Attribute("risers") != null ? int.Parse((string)x.Attribute("risers"), Inv) : Math.Max(1, (int)Math.Round(st.Height * 304.8 / 175));  // risers of about 175 mm
                    st.ActualTreadDepth = r.L(x, "treadDepth");
                    foreach (var m in x.Elements())
                    {
                        Element part = null;
                        if (m.Name.LocalName == "run")
                        {
                            var line = (Line)r.Path(m, 0);
                            var run = new StairsRun(d, st.Id) { BaseElevation = r.L(m, "base"), TopElevation = r.L(m, "top"), ActualRunWidth = r.L(m, "width") };
                            run.path = CurveLoop.Create(new List<Curve> { line });
                            run.boundary = CurveLoop.CreateViaThicken(line, run.ActualRunWidth, XYZ.BasisZ);
                            part = run;
                        }
                        else if (m.Name.LocalName == "landing")
                        {
                            var landing = new StairsLanding(d, st.Id) { BaseElevation = r.L(m, "base"), Thickness = r.L(m, "thickness") };
                            landing.boundary = m.Elements("loop").Select(l => r.Loop(l, 0)).FirstOrDefault();
                            part = landing;
                        }
                        if (part == null) continue;
                        part.levelId = level;
                        if (m.Attribute("mark") != null) part.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Init((string)m.Attribute("mark"));
                        r.Params(m, part);
                    }
                    e = st; break;
                case "linkType":
                    var lt = RevitLinkType.Create(d, ModelPathUtils.ConvertUserVisiblePathToModelPath((string)x.Attribute("path")), new RevitLinkOptions(false));
                    e = d.GetElement(lt.ElementId); break;
                case "link": e = RevitLinkInstance.Create(d, r.Ref(x, "type")); break;
                case "directShape":
                    var ds = DirectShape.CreateElement(d, new ElementId((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), (string)x.Attribute("category"))));
                    var sweep = r.Pt((string)x.Attribute("sweep"));
                    ds.SetShape(new List<GeometryObject> { GeometryCreationUtilities.CreateExtrusionGeometry(x.Elements("loop").Select(l => r.Loop(l, 0)).ToList(), sweep, sweep.GetLength()) });
                    e = ds; break;
                case "view":
                    var vt = (ViewType)Enum.Parse(typeof(ViewType), (string)x.Attribute("type") ?? "FloorPlan");
                    e = vt == ViewType.ThreeD ? (Element)new View3D(d) : new ViewPlan(d, vt, level);
                    break;
                default: throw new Exceptions.InvalidOperationException("Unknown model element <" + x.Name.LocalName + ">.");
            }
            if (x.Attribute("name") != null) e.InitName((string)x.Attribute("name"));
            if (x.Attribute("uniqueId") != null) e.UniqueId = (string)x.Attribute("uniqueId");
            if (x.Attribute("mark") != null) e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Init((string)x.Attribute("mark"));
            r.Params(x, e);
            if (key != null) r.Keys[key] = e;
        }

        /// <summary>Writes the document in the same format (lengths in millimetres, keys "e" + element id).</summary>
        internal static void Save(Document doc, string path)
        {
            const double mm = 304.8;
            Func<double, string> L = v => (v * mm).ToString("0.###", Inv);
            Func<XYZ, string> P = p => L(p.X) + "," + L(p.Y) + "," + L(p.Z);
            Func<ElementId, string> K = id => id == null || id == ElementId.InvalidElementId ? null : "e" + id.IntegerValue;
            Func<CurveLoop, XElement> Loop = l => new XElement("loop", string.Join(" ", l.Select(c => P(c.GetEndPoint(0)))));
            Func<Curve, object[]> Path = c => c is Arc ? new object[] { new XAttribute("start", P(c.GetEndPoint(0))), new XAttribute("end", P(c.GetEndPoint(1))), new XAttribute("mid", P(c.Evaluate(0.5, true))) }
                : new object[] { new XAttribute("start", P(c.GetEndPoint(0))), new XAttribute("end", P(c.GetEndPoint(1))) };
            var root = new XElement("model", new XAttribute("title", doc.Title), new XAttribute("units", "mm"));
            foreach (var e in doc.Elements)
            {
                XElement x = null;
                switch (e)
                {
                    case Level l: x = new XElement("level", new XAttribute("elevation", L(l.Elevation))); break;
                    case WallType wt: x = new XElement("wallType", new XAttribute("width", L(wt.Width))); break;
                    case FloorType ft: x = new XElement("floorType", new XAttribute("thickness", L(ft.GetCompoundStructure()?.GetWidth() ?? 0))); break;
                    case Family fam:
                        x = new XElement("family", new XAttribute("category", (BuiltInCategory)fam.FamilyCategory.Id.IntegerValue),
                            fam.Symbols.Select(s => new XElement("symbol", new XAttribute("id", K(s.Id)), new XAttribute("name", s.Name), new XAttribute("uniqueId", s.UniqueId), Named(s, L))));
                        break;
                    case Wall w:
                        x = new XElement("wall", new XAttribute("type", K(w.GetTypeId()) ?? ""), new XAttribute("level", K(w.LevelId) ?? ""), Path(((LocationCurve)w.Location).Curve),
                            new XAttribute("height", L(w.D(BuiltInParameter.WALL_USER_HEIGHT_PARAM))), new XAttribute("baseOffset", L(w.D(BuiltInParameter.WALL_BASE_OFFSET))),
                            new XAttribute("topOffset", L(w.D(BuiltInParameter.WALL_TOP_OFFSET))));
                        if (K(w.Id_(BuiltInParameter.WALL_HEIGHT_TYPE)) != null) x.Add(new XAttribute("topLevel", K(w.Id_(BuiltInParameter.WALL_HEIGHT_TYPE))));
                        break;
                    case Floor f:
                        x = new XElement("floor", new XAttribute("type", K(f.GetTypeId()) ?? ""), new XAttribute("level", K(f.LevelId) ?? ""),
                            new XAttribute("offset", L(f.D(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM))), f.boundary.Select(Loop));
                        break;
                    case Room rm:
                        x = new XElement("room", new XAttribute("level", K(rm.LevelId) ?? ""), new XAttribute("number", rm.Number ?? ""),
                            new XAttribute("height", L(rm.D(BuiltInParameter.ROOM_UPPER_OFFSET))), rm.boundary.Select(Loop));
                        break;
                    case Area ar:
                        x = new XElement("area", new XAttribute("level", K(ar.LevelId) ?? ""), ar.boundary.Select(Loop));
                        break;
                    case Stairs st:
                        x = new XElement("stairs", new XAttribute("level", K(st.LevelId) ?? ""),
                            new XAttribute("baseOffset", L(st.BaseElevation - ((doc.GetElement(st.LevelId) as Level)?.Elevation ?? 0))), new XAttribute("height", L(st.Height)),
                            new XAttribute("risers", st.DesiredRisersNumber.ToString(Inv)), new XAttribute("treadDepth", L(st.ActualTreadDepth)),
                            doc.Elements.OfType<StairsRun>().Where(p => p.stairs == st.Id && p.path != null).Select(p => new XElement("run", Path(p.path.First()),
                                new XAttribute("width", L(p.ActualRunWidth)), new XAttribute("base", L(p.BaseElevation)), new XAttribute("top", L(p.TopElevation)))),
                            doc.Elements.OfType<StairsLanding>().Where(p => p.stairs == st.Id && p.boundary != null).Select(p => new XElement("landing",
                                new XAttribute("base", L(p.BaseElevation)), new XAttribute("thickness", L(p.Thickness)), Loop(p.boundary))));
                        break;
                    case FamilyInstance fi when fi.Symbol != null:
                        var cat = (BuiltInCategory)fi.Category.Id.IntegerValue;
                        var tag = cat == BuiltInCategory.OST_Doors ? "door" : cat == BuiltInCategory.OST_Windows ? "window" : fi.Location is LocationCurve ? "beam" : "column";
                        x = new XElement(tag, new XAttribute("type", K(fi.GetTypeId())), new XAttribute("level", K(fi.LevelId) ?? ""));
                        if (fi.Location is LocationCurve bc) x.Add(Path(bc.Curve));
                        if (fi.Location is LocationPoint lp) x.Add(new XAttribute("at", P(lp.Point)), new XAttribute("rotation", (lp.Rotation * 180 / Math.PI).ToString(Inv)));
                        if (K(fi.hostId) != null) x.Add(new XAttribute("host", K(fi.hostId)), new XAttribute("sill", L(fi.D(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM))));
                        if (tag == "column")
                            x.Add(new XAttribute("topLevel", K(fi.Id_(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM)) ?? ""), new XAttribute("baseOffset", L(fi.D(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM))),
                                new XAttribute("topOffset", L(fi.D(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM))));
                        break;
                    case DirectShape ds when ds.BuildSolid()?.sweep != null:
                        x = new XElement("directShape", new XAttribute("category", (BuiltInCategory)ds.Category.Id.IntegerValue), new XAttribute("sweep", P(ds.BuildSolid().sweep)), ds.BuildSolid().profile.Select(Loop));
                        break;
                    case ViewPlan vp: x = new XElement("view", new XAttribute("type", vp.ViewType), new XAttribute("level", K(vp.LevelId) ?? "")); break;
                    case RevitLinkType lt: x = new XElement("linkType", new XAttribute("path", lt.path)); break;
                    case RevitLinkInstance li: x = new XElement("link", new XAttribute("type", K(li.GetTypeId()))); break;
                }
                if (x == null) continue;
                x.SetAttributeValue("id", K(e.Id));
                x.Add(new XAttribute("uniqueId", e.UniqueId));
                if (e.OwnName != "") x.Add(new XAttribute("name", e.OwnName));
                var mark = e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK)?.AsString();
                if (!string.IsNullOrEmpty(mark)) x.Add(new XAttribute("mark", mark));
                if (!(e is Family)) x.Add(Named(e, L));
                root.Add(x);
            }
            new XDocument(root).Save(path);
        }

        private static IEnumerable<XElement> Named(Element e, Func<double, string> L) =>
            e.parms.Where(p => !(p.Definition is InternalDefinition) && p.Value != null).Select(p =>
                new XElement("param", new XAttribute("name", p.Definition.Name),
                    p.StorageType == StorageType.Double && p.Definition.ParameterType == ParameterType.Length ? new object[] { new XAttribute("value", L(p.AsDouble())), new XAttribute("type", "length") }
                    : p.StorageType == StorageType.Double ? new object[] { new XAttribute("value", p.AsDouble().ToString(Inv)), new XAttribute("type", "double") }
                    : p.StorageType == StorageType.Integer ? new object[] { new XAttribute("value", p.AsInteger().ToString(Inv)), new XAttribute("type", "int") }
                    : p.StorageType == StorageType.ElementId ? new object[] { new XAttribute("value", "e" + p.AsElementId().IntegerValue), new XAttribute("type", "id") }
                    : new object[] { new XAttribute("value", p.AsString() ?? "") }));
    }
}
