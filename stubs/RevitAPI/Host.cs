// A stand-in for the Revit API: element creation, document events, updaters, exceptions and command attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    /// <summary>Makes the elements of a document (each call needs an open transaction).</summary>
    public class ItemFactoryBase
    {
        internal readonly DB.Document doc;
        internal ItemFactoryBase(DB.Document d) { doc = d; }
        public ModelCurve NewModelCurve(Curve geometryCurve, SketchPlane sketchPlane) =>
            geometryCurve is Line ? new ModelLine(doc, geometryCurve, BuiltInCategory.OST_Lines, CurveElementType.ModelCurve) { SketchPlane = sketchPlane }
            : geometryCurve is Arc ? new ModelArc(doc, geometryCurve, BuiltInCategory.OST_Lines, CurveElementType.ModelCurve) { SketchPlane = sketchPlane }
            : new ModelCurve(doc, geometryCurve) { SketchPlane = sketchPlane };
        public DetailCurve NewDetailCurve(View view, Curve geometryCurve) => geometryCurve is Arc ? new DetailArc(doc, geometryCurve, view) : geometryCurve is Line ? new DetailLine(doc, geometryCurve, view) : new DetailCurve(doc, geometryCurve, view);
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType) => NewFamilyInstance(location, symbol, (DB.Level)null, structuralType);
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, DB.Level level, StructuralType structuralType) =>
            new FamilyInstance(doc, symbol, new LocationPoint(location, 0), level?.Id ?? ElementId.InvalidElementId, null, structuralType);
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType) =>
            new FamilyInstance(doc, symbol, new LocationPoint(location, 0), host?.LevelId ?? ElementId.InvalidElementId, host, structuralType);
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, DB.Level level, StructuralType structuralType) =>
            new FamilyInstance(doc, symbol, new LocationPoint(location, 0), level?.Id ?? host?.LevelId ?? ElementId.InvalidElementId, host, structuralType);
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, XYZ referenceDirection, Element host, StructuralType structuralType) =>
            new FamilyInstance(doc, symbol, new LocationPoint(location, Math.Atan2(referenceDirection.Y, referenceDirection.X)), host?.LevelId ?? ElementId.InvalidElementId, host, structuralType);
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, DB.Level level, StructuralType structuralType) =>
            new FamilyInstance(doc, symbol, new LocationCurve(null, curve), level?.Id ?? ElementId.InvalidElementId, null, structuralType);
        public FamilyInstance NewFamilyInstance(Reference reference, XYZ location, XYZ referenceDirection, FamilySymbol symbol) =>
            NewFamilyInstance(location, symbol, referenceDirection, doc.GetElement(reference), StructuralType.NonStructural);
        /// <summary>
        /// The face is ignored in this stub, and the instance gets no host. In Revit the instance
        /// is placed on that face and hosted by it.
        /// </summary>
        public FamilyInstance NewFamilyInstance(Face face, XYZ location, XYZ referenceDirection, FamilySymbol symbol) =>
            NewFamilyInstance(location, symbol, referenceDirection, (Element)null, StructuralType.NonStructural);
        /// <summary>A view-specific instance (a detail item) along a line, or at a point, owned by the view.</summary>
        public FamilyInstance NewFamilyInstance(Line line, FamilySymbol symbol, View specView) =>
            new FamilyInstance(doc, symbol, new LocationCurve(null, line), specView?.GenLevel?.Id ?? ElementId.InvalidElementId, null, StructuralType.NonStructural) { OwnerViewId = specView?.Id ?? ElementId.InvalidElementId };
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView) =>
            new FamilyInstance(doc, symbol, new LocationPoint(origin, 0), specView?.GenLevel?.Id ?? ElementId.InvalidElementId, null, StructuralType.NonStructural) { OwnerViewId = specView?.Id ?? ElementId.InvalidElementId };
        public TextNote NewTextNote(View view, XYZ origin, XYZ baseVec, XYZ upVec, double lineWidth, TextAlignFlags textAlign, string text) =>
            new TextNote(doc, view, origin, text) { BaseDirection = baseVec, UpDirection = upVec, Width = lineWidth, Align = textAlign };
        public TextNote NewTextNote(View view, XYZ origin, XYZ baseVec, XYZ upVec, double lineWidth, TextAlignFlags textAlign, TextNoteLeaderTypes leaderType, TextNoteLeaderStyles leaderStyle, XYZ leaderEnd, XYZ leaderElbow, string text)
        {
            var t = NewTextNote(view, origin, baseVec, upVec, lineWidth, textAlign, text);
            var l = t.AddLeader(leaderType); l.End = leaderEnd; l.Elbow = leaderElbow;
            return t;
        }
        public Group NewGroup(ICollection<ElementId> elementIds) => new Group(doc, new GroupType(doc), elementIds);
        /// <summary>
        /// The bPerpendicularFace argument is ignored in this stub. In Revit it chooses whether the
        /// opening is cut perpendicular to the host's face.
        /// </summary>
        public Opening NewOpening(Element hostElement, CurveArray profile, bool bPerpendicularFace) => new Opening(doc, hostElement, profile, null);
    }

    public class Document : ItemFactoryBase
    {
        internal Document(DB.Document d) : base(d) { }
        /// <summary>An elbow fitting where the two connectors meet (its shape is the host's fitting family's).</summary>
        public FamilyInstance NewElbowFitting(Connector connector1, Connector connector2) =>
            new FamilyInstance(doc, null, new LocationPoint(connector1.Origin.Add(connector2.Origin).Divide(2), 0), ElementId.InvalidElementId, null, StructuralType.NonStructural);
        public Floor NewFloor(CurveArray profile, bool structural) => NewFloor(profile, doc.DefaultType<FloorType>(), doc.Elements.OfType<DB.Level>().OrderBy(l => l.Elevation).FirstOrDefault(), structural);
        /// <summary>A floor with its top at the level, the profile's curves chained into its boundary loop.</summary>
        public Floor NewFloor(CurveArray profile, FloorType floorType, DB.Level level, bool structural)
        {
            var f = new Floor(doc, new[] { CurveLoop.Create(profile.ToList()) }, floorType, level?.Id ?? ElementId.InvalidElementId);
            return f;
        }
        /// <summary>
        /// The normal is ignored in this stub. In Revit it gives the direction of the floor's
        /// plane.
        /// </summary>
        public Floor NewFloor(CurveArray profile, FloorType floorType, DB.Level level, bool structural, XYZ normal) => NewFloor(profile, floorType, level, structural);
        /// <summary>
        /// The sloped arrow and the slope are ignored in this stub, so the result is a flat floor.
        /// In Revit the slab is sloped along the arrow.
        /// </summary>
        public Floor NewSlab(CurveArray profile, DB.Level level, Line slopedArrow, double slope, bool isStructural) => NewFloor(profile, doc.DefaultType<FloorType>(), level, isStructural);
        public FootPrintRoof NewFootPrintRoof(CurveArray footPrint, DB.Level level, RoofType roofType, out ModelCurveArray footPrintToModelCurvesMapping)
        {
            footPrintToModelCurvesMapping = new ModelCurveArray();
            var r = new FootPrintRoof(doc) { levelId = level?.Id ?? ElementId.InvalidElementId, typeId = roofType?.Id ?? ElementId.InvalidElementId };
            foreach (var c in footPrint) footPrintToModelCurvesMapping.Append(new ModelCurve(doc, c));
            return r;
        }
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd) => new Opening(doc, wall, null, new List<XYZ> { pntStart, pntEnd });
        /// <summary>A room at a point of a level: bounded by nothing yet (no boundary is searched).</summary>
        public Room NewRoom(DB.Level level, UV point) => new Room(doc, level.Id, new CurveLoop[0]);
        /// <summary>
        /// This stub returns the room unchanged. In Revit the room is placed into the given plan
        /// circuit.
        /// </summary>
        public Room NewRoom(Room room, PlanCircuit circuit) => room;
        public RoomTag NewRoomTag(LinkElementId roomId, UV point, ElementId viewId) =>
            new RoomTag(doc, doc.GetElement(roomId.HostElementId) as Room, doc.GetElement(viewId) as View);
        /// <summary>
        /// The point is ignored in this stub. In Revit the area is placed at that point in the area
        /// view.
        /// </summary>
        public Area NewArea(ViewPlan areaView, UV point) => new Area(doc, areaView.GenLevel?.Id ?? ElementId.InvalidElementId, new CurveLoop[0]) { AreaScheme = areaView.AreaScheme };
        public ModelCurve NewAreaBoundaryLine(SketchPlane sketchPlane, Curve geometryCurve, ViewPlan areaView) =>
            new ModelCurve(doc, geometryCurve, BuiltInCategory.OST_AreaSchemeLines, CurveElementType.AreaSeparation) { SketchPlane = sketchPlane };
    }

    public class FamilyItemFactory : ItemFactoryBase
    {
        internal FamilyItemFactory(DB.Document d) : base(d) { }
        /// <summary>A form capping the closed profile: the planar region it bounds, as a thin extrusion.</summary>
        public DB.Form NewFormByCap(bool isSolid, ReferenceArray profile) => new DB.Form(doc);
    }


    /// <summary>Makes plain geometry objects and arrays (the older creation calls).</summary>
    public class Application
    {
        public CurveArray NewCurveArray() => new CurveArray();
        public XYZ NewXYZ(double x, double y, double z) => new XYZ(x, y, z);
        public Line NewLine(XYZ start, XYZ end, bool bound) => bound ? Line.CreateBound(start, end) : Line.CreateUnbound(start, end.Subtract(start));
        public Line NewLineBound(XYZ start, XYZ end) => Line.CreateBound(start, end);
        public Arc NewArc(XYZ start, XYZ end, XYZ pointOnArc) => Arc.Create(start, end, pointOnArc);
        public ReferenceArray NewReferenceArray() => new ReferenceArray();
        public CategorySet NewCategorySet() => new CategorySet();
        public InstanceBinding NewInstanceBinding(CategorySet categorySet) => new InstanceBinding(categorySet);
        public GeometryElement NewGeometrySet() => new GeometryElement(new GeometryObject[0]);
    }
}

namespace Autodesk.Revit.DB
{
    public enum ChangePriority { Annotations = 0, DetailComponents = 1, FloorsRoofsStructuralWalls = 2, GridsLevelsReferencePlanes = 3, MassingAndSite = 4, MEPAccessoriesFittingsSegmentsWires = 5, MEPFixtures = 6, MEPSystems = 7, Rebar = 8, RoomsSpacesZones = 9, Structure = 10, Views = 11, InteriorWalls = 12, DoorsOpeningsWindows = 13, Elements = 14 }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    public class UpdaterId : APIObject
    {
        public UpdaterId(AddInId addInId, Guid updaterGUID) { AddInId = addInId; Guid = updaterGUID; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
        public Guid GetGUID() => Guid;
        public override bool Equals(object obj) => obj is UpdaterId u && u.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
    }

    /// <summary>What a committed transaction changed, as an updater's triggers see it.</summary>
    public class ChangeType : APIObject
    {
        internal Func<ElementId, DocumentChangedEventArgs, bool> test;
        internal bool additions, deletions;
    }

    public class UpdaterData : APIObject
    {
        internal UpdaterData(Document d, ICollection<ElementId> a, ICollection<ElementId> m, ICollection<ElementId> x) { doc = d; added = a; modified = m; deleted = x; }
        private readonly Document doc; private readonly ICollection<ElementId> added, modified, deleted;
        public Document GetDocument() => doc;
        public ICollection<ElementId> GetAddedElementIds() => added.ToList();
        public ICollection<ElementId> GetModifiedElementIds() => modified.ToList();
        public ICollection<ElementId> GetDeletedElementIds() => deleted.ToList();
    }

    public class UpdaterInfo : APIObject
    {
        internal UpdaterInfo(IUpdater u) { ApplicationName = u.GetUpdaterId().AddInId?.GetAddInName() ?? ""; UpdaterName = u.GetUpdaterName(); AdditionalInformation = u.GetAdditionalInformation(); }
        public string ApplicationName { get; }
        public string UpdaterName { get; }
        public string AdditionalInformation { get; }
    }

    /// <summary>
    /// The updaters registered, their triggers and whether they are enabled. When a transaction commits, each enabled
    /// updater whose triggers match the changes is executed (inside that transaction) with the matching element ids.
    /// </summary>
    public static class UpdaterRegistry
    {
        internal class Reg { public IUpdater Updater; public Document Doc; public bool Enabled = true; public readonly List<Tuple<ElementFilter, ChangeType, ICollection<ElementId>>> Triggers = new List<Tuple<ElementFilter, ChangeType, ICollection<ElementId>>>(); public bool Optional; }
        private static readonly List<Reg> regs = new List<Reg>();
        private static Reg Find(UpdaterId id, Document d = null) => regs.FirstOrDefault(r => r.Updater.GetUpdaterId().Equals(id) && (d == null || r.Doc == null || r.Doc == d));
        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, false);
        public static void RegisterUpdater(IUpdater updater, bool isOptional) => Register(updater, null, isOptional);
        public static void RegisterUpdater(IUpdater updater, Document document) => RegisterUpdater(updater, document, false);
        public static void RegisterUpdater(IUpdater updater, Document document, bool isOptional) => Register(updater, document, isOptional);
        private static void Register(IUpdater u, Document d, bool optional)
        {
            if (Find(u.GetUpdaterId(), d) != null) throw new Exceptions.ArgumentException("The updater is already registered.");
            regs.Add(new Reg { Updater = u, Doc = d, Optional = optional });
        }
        public static void UnregisterUpdater(UpdaterId id) => regs.RemoveAll(r => r.Updater.GetUpdaterId().Equals(id));
        public static void UnregisterUpdater(UpdaterId id, Document document) => regs.RemoveAll(r => r.Updater.GetUpdaterId().Equals(id) && r.Doc == document);
        public static bool IsUpdaterRegistered(UpdaterId id) => Find(id) != null;
        public static bool IsUpdaterRegistered(UpdaterId id, Document document) => Find(id, document) != null;
        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change) => Need(id).Triggers.Add(Tuple.Create(filter, change, (ICollection<ElementId>)null));
        /// <summary>
        /// The document argument is ignored in this stub, so the trigger applies in every document
        /// where the updater is enabled. In Revit the trigger is limited to that document.
        /// </summary>
        public static void AddTrigger(UpdaterId id, Document document, ElementFilter filter, ChangeType change) => Need(id).Triggers.Add(Tuple.Create(filter, change, (ICollection<ElementId>)null));
        /// <summary>
        /// As above, the document argument is ignored in this stub, unlike Revit, which limits the
        /// trigger to that document.
        /// </summary>
        public static void AddTrigger(UpdaterId id, Document document, ICollection<ElementId> elements, ChangeType change) => Need(id).Triggers.Add(Tuple.Create((ElementFilter)null, change, elements));
        public static void RemoveAllTriggers(UpdaterId id) => Need(id).Triggers.Clear();
        public static IList<UpdaterInfo> GetRegisteredUpdaterInfos() => regs.Select(r => new UpdaterInfo(r.Updater)).ToList();
        public static IList<UpdaterInfo> GetRegisteredUpdaterInfos(Document document) => regs.Where(r => r.Doc == null || r.Doc == document).Select(r => new UpdaterInfo(r.Updater)).ToList();
        private static Reg Need(UpdaterId id) => Find(id) ?? throw new Exceptions.ArgumentException("The updater is not registered.");
        internal static IEnumerable<Reg> Enabled(Document d) => regs.Where(r => r.Enabled && (r.Doc == null || r.Doc == d)).ToList();
        /// <summary>Executes the updater with the changed elements its triggers match.</summary>
        internal static void Fire(this Reg r, Document d, DocumentChangedEventArgs e)
        {
            Func<Tuple<ElementFilter, ChangeType, ICollection<ElementId>>, ElementId, bool> on = (t, id) =>
                (t.Item3 == null || t.Item3.Contains(id)) && (t.Item1 == null || (d.GetElement(id) is Element el && t.Item1.PassesFilter(el)));
            var a = e.GetAddedElementIds().Where(id => r.Triggers.Any(t => t.Item2.additions && on(t, id))).ToList();
            var m = e.GetModifiedElementIds().Where(id => r.Triggers.Any(t => t.Item2.test != null && t.Item2.test(id, e) && on(t, id))).ToList();
            var x = e.GetDeletedElementIds().Where(id => r.Triggers.Any(t => t.Item2.deletions && (t.Item3 == null || t.Item3.Contains(id)))).ToList();
            if (a.Count + m.Count + x.Count > 0) r.Updater.Execute(new UpdaterData(d, a, m, x));
        }
    }

    public partial class Element
    {
        public static ChangeType GetChangeTypeAny() => new ChangeType { test = (id, e) => true, additions = true, deletions = true };
        public static ChangeType GetChangeTypeElementAddition() => new ChangeType { additions = true };
        public static ChangeType GetChangeTypeElementDeletion() => new ChangeType { deletions = true };
        public static ChangeType GetChangeTypeGeometry() => new ChangeType { test = (id, e) => e.geometryChanged.Contains(id) };
        public static ChangeType GetChangeTypeParameter(ElementId parameterId) => new ChangeType { test = (id, e) => e.parametersChanged.Contains(Tuple.Create(id, parameterId)) };
        public static ChangeType GetChangeTypeParameter(Parameter parameter) => GetChangeTypeParameter(parameter.Id);
    }
}

namespace Autodesk.Revit.DB.Events
{
    public enum UndoOperation { TransactionCommitted = 0, TransactionUndone = 1, TransactionRedone = 2, TransactionRolledBack = 3, TransactionGroupRolledBack = 4 }
    public enum RevitAPIEventStatus { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly Document doc; private readonly string name; private readonly ICollection<ElementId> added, modified, deleted;
        internal readonly HashSet<ElementId> geometryChanged; internal readonly HashSet<Tuple<ElementId, ElementId>> parametersChanged;
        internal DocumentChangedEventArgs(Document d, string n, ICollection<ElementId> a, ICollection<ElementId> m, ICollection<ElementId> x, IEnumerable<ElementId> geo, IEnumerable<Tuple<ElementId, ElementId>> pars)
        { doc = d; name = n; added = a; modified = m; deleted = x; geometryChanged = new HashSet<ElementId>(geo); parametersChanged = new HashSet<Tuple<ElementId, ElementId>>(pars); }
        public Document GetDocument() => doc;
        public ICollection<ElementId> GetAddedElementIds() => added.ToList();
        public ICollection<ElementId> GetModifiedElementIds() => modified.ToList();
        public ICollection<ElementId> GetDeletedElementIds() => deleted.ToList();
        /// <summary>
        /// This stub always reports a committed transaction. In Revit this value also reports undo,
        /// redo and rollback.
        /// </summary>
        public UndoOperation Operation => UndoOperation.TransactionCommitted;
    }

    public class DocumentOpenedEventArgs : EventArgs
    {
        internal DocumentOpenedEventArgs(Document d) { Document = d; }
        public Document Document { get; }
    }

    public class DocumentCreatedEventArgs : EventArgs { internal DocumentCreatedEventArgs(Document d) { Document = d; } public Document Document { get; } }
    public class DocumentSavedEventArgs : EventArgs { internal DocumentSavedEventArgs(Document d) { Document = d; } public Document Document { get; } }

    public class DocumentClosingEventArgs : EventArgs
    {
        internal DocumentClosingEventArgs(Document d) { Document = d; }
        public Document Document { get; }
        public void Cancel() => throw new Exceptions.InvalidOperationException("Closing this document cannot be cancelled.");
    }

    public class DocumentClosedEventArgs : EventArgs
    {
        internal DocumentClosedEventArgs(int id) { DocumentId = id; }
        public int DocumentId { get; }
        /// <summary>
        /// This stub always reports success. In Revit the status reflects how the close actually
        /// ended.
        /// </summary>
        public RevitAPIEventStatus Status => RevitAPIEventStatus.Succeeded;
    }

    /// <summary>The arguments of an event raised before an action, which a handler may cancel.</summary>
    public class RevitAPIPreEventArgs : EventArgs
    {
        private bool cancelled;
        public bool Cancellable => true;
        public void Cancel() => cancelled = true;
        public bool IsCancelled() => cancelled;
    }

    public class RevitAPIPreDocEventArgs : RevitAPIPreEventArgs { internal RevitAPIPreDocEventArgs(Document d) { Document = d; } public Document Document { get; } }
    public class RevitAPIPostDocEventArgs : EventArgs { internal RevitAPIPostDocEventArgs(Document d) { Document = d; } public Document Document { get; } }

    public class DocumentOpeningEventArgs : RevitAPIPreEventArgs { internal DocumentOpeningEventArgs(string path) { PathName = path; } public string PathName { get; } }
    public class DocumentCreatingEventArgs : RevitAPIPreEventArgs { internal DocumentCreatingEventArgs(string template) { Template = template; } public string Template { get; } }
    public class DocumentSavingEventArgs : RevitAPIPreDocEventArgs { internal DocumentSavingEventArgs(Document d) : base(d) { } }
    public class DocumentSavingAsEventArgs : RevitAPIPreDocEventArgs { internal DocumentSavingAsEventArgs(Document d, string path) : base(d) { PathName = path; } public string PathName { get; } }
    public class DocumentSavedAsEventArgs : RevitAPIPostDocEventArgs { internal DocumentSavedAsEventArgs(Document d) : base(d) { } }
    public class DocumentPrintingEventArgs : RevitAPIPreDocEventArgs { internal DocumentPrintingEventArgs(Document d) : base(d) { } }
    public class DocumentPrintedEventArgs : RevitAPIPostDocEventArgs { internal DocumentPrintedEventArgs(Document d) : base(d) { } }
    public class ViewPrintingEventArgs : RevitAPIPreDocEventArgs { internal ViewPrintingEventArgs(Document d) : base(d) { } }
    public class ViewPrintedEventArgs : RevitAPIPostDocEventArgs { internal ViewPrintedEventArgs(Document d) : base(d) { } }
    public class DocumentSynchronizingWithCentralEventArgs : RevitAPIPreDocEventArgs { internal DocumentSynchronizingWithCentralEventArgs(Document d) : base(d) { } }
    public class DocumentSynchronizedWithCentralEventArgs : RevitAPIPostDocEventArgs { internal DocumentSynchronizedWithCentralEventArgs(Document d) : base(d) { } }
    public class FileExportingEventArgs : RevitAPIPreDocEventArgs { internal FileExportingEventArgs(Document d) : base(d) { } }
    public class FileExportedEventArgs : RevitAPIPostDocEventArgs { internal FileExportedEventArgs(Document d) : base(d) { } }
    public class FileImportingEventArgs : RevitAPIPreDocEventArgs { internal FileImportingEventArgs(Document d) : base(d) { } }
    public class FileImportedEventArgs : RevitAPIPostDocEventArgs { internal FileImportedEventArgs(Document d) : base(d) { } }
    public class ApplicationInitializedEventArgs : EventArgs { }
    public class ProgressChangedEventArgs : EventArgs
    {
        internal ProgressChangedEventArgs(string caption, int position, int upperRange) { Caption = caption; Position = position; UpperRange = upperRange; }
        public string Caption { get; }
        public int Position { get; }
        public int UpperRange { get; }
    }

    public class FailuresProcessingEventArgs : EventArgs
    {
        internal FailuresProcessingEventArgs(FailuresAccessor f) { accessor = f; }
        private readonly FailuresAccessor accessor; private FailureProcessingResult result = FailureProcessingResult.Continue;
            public FailuresAccessor GetFailuresAccessor() => accessor;
        public FailureProcessingResult GetProcessingResult() => result;
        public void SetProcessingResult(FailureProcessingResult result) => this.result = result;
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class ApplicationException : System.ApplicationException { public ApplicationException() { } public ApplicationException(string message) : base(message) { } }
    public class ArgumentException : ApplicationException { public ArgumentException() { } public ArgumentException(string message) : base(message) { } public ArgumentException(string message, string paramName) : base(message) { ParamName = paramName; } public string ParamName { get; } }
    public class ArgumentNullException : ArgumentException { public ArgumentNullException(string paramName) : base("The argument cannot be null.", paramName) { } }
    public class ArgumentOutOfRangeException : ArgumentException { public ArgumentOutOfRangeException(string paramName, string message) : base(message, paramName) { } }
    public class ArgumentsInconsistentException : ArgumentException { public ArgumentsInconsistentException(string message) : base(message) { } }
    public class InvalidOperationException : ApplicationException { public InvalidOperationException() { } public InvalidOperationException(string message) : base(message) { } }
    public class ModificationOutsideTransactionException : InvalidOperationException { public ModificationOutsideTransactionException(string message) : base(message) { } }
    public class OperationCanceledException : ApplicationException { public OperationCanceledException() { } public OperationCanceledException(string message) : base(message) { } }
    public class FileNotFoundException : ApplicationException { public FileNotFoundException(string message) : base(message) { } }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Automatic = 0, Manual = 1, ReadOnly = 2 }
    public enum RegenerationOption { Automatic = 0, Manual = 1 }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute { public TransactionAttribute(TransactionMode mode) { Mode = mode; } public TransactionMode Mode { get; } }
    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute { public RegenerationAttribute(RegenerationOption option) { Option = option; } public RegenerationOption Option { get; } }
}
