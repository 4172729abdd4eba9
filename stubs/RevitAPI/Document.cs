// A stand-in for the Revit API: the in-memory document, its transactions, failures handling and the host application.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A model held in memory: its elements by id, and an undo journal that the open transaction, sub-transaction
    /// or transaction group rolls back. Changes outside a transaction are refused, as the host refuses them.
    /// </summary>
    public class Document : IDisposable
    {
        private readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
        private readonly List<Action> undo = new List<Action>();
        private int nextId = 1;
        internal bool loading;
        internal Transaction openTransaction;
        internal int groupDepth;
        internal readonly HashSet<ElementId> added = new HashSet<ElementId>(), modified = new HashSet<ElementId>(), deletedIds = new HashSet<ElementId>(), geometry = new HashSet<ElementId>();
        internal readonly HashSet<Tuple<ElementId, ElementId>> parameters = new HashSet<Tuple<ElementId, ElementId>>();

        internal Document(ApplicationServices.Application app, string path)
        {
            Application = app; PathName = path ?? "";
            Title = string.IsNullOrEmpty(path) ? "Project1" : System.IO.Path.GetFileNameWithoutExtension(path);
            Settings = new Settings();
            ParameterBindings = new BindingMap { doc = this };
            Create = new Creation.Document(this);
            loading = true;
            ProjectInformation = new ProjectInfo(this);
            loading = false;
        }
        public ApplicationServices.Application Application { get; }
        public Creation.Document Create { get; }
        public Creation.FamilyItemFactory FamilyCreate => IsFamilyDocument ? new Creation.FamilyItemFactory(this) : null;
        public Settings Settings { get; }
        public ProjectInfo ProjectInformation { get; }
        private ProjectLocation activeProjectLocation;
        /// <summary>The project's location, made when first asked for.</summary>
        public ProjectLocation ActiveProjectLocation
        {
            get
            {
                if (activeProjectLocation == null) { var l = loading; loading = true; activeProjectLocation = new ProjectLocation(this); loading = l; }
                return activeProjectLocation;
            }
        }
        public string Title { get; internal set; }
        public string PathName { get; internal set; }
        public bool IsFamilyDocument { get; internal set; }
        public bool IsLinked { get; internal set; }
        public bool IsModified { get; internal set; }
        /// <summary>
        /// IsReadOnly is always false in this stub, whereas Revit reports true for a document that
        /// was opened read-only.
        /// </summary>
        public bool IsReadOnly => false;
        /// <summary>A model file of the stand-in is never shared for worksharing.</summary>
        public bool IsWorkshared => false;
        public bool IsDetached => false;
        public bool IsValidObject { get; private set; } = true;
        public bool IsModifiable => openTransaction != null;
        public View ActiveView { get; internal set; }
        public BindingMap ParameterBindings { get; }
        /// <summary>
        /// DisplayUnitSystem is fixed at METRIC in this stub, while in Revit it follows the units
        /// of the document.
        /// </summary>
        public DisplayUnit DisplayUnitSystem => DisplayUnit.METRIC;
        private FamilyManager familyManager;
        public FamilyManager FamilyManager => IsFamilyDocument ? familyManager ?? (familyManager = new FamilyManager()) : null;
        public IEnumerable<Element> Elements => elements.Values.ToList();

        public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id.IntegerValue, out var e) ? e : null;
        public Element GetElement(string uniqueId) => elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);
        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);
        internal T DefaultType<T>() where T : ElementType => elements.Values.OfType<T>().FirstOrDefault();
        public ElementId GetDefaultElementTypeId(ElementTypeGroup defaultTypeId)
        {
            var t = defaultTypeId == ElementTypeGroup.WallType ? typeof(WallType) : defaultTypeId == ElementTypeGroup.FloorType ? typeof(FloorType)
                : defaultTypeId == ElementTypeGroup.RoofType ? typeof(RoofType) : defaultTypeId == ElementTypeGroup.TextNoteType ? typeof(TextNoteType) : typeof(ElementType);
            return elements.Values.FirstOrDefault(e => t.IsInstanceOfType(e))?.Id ?? ElementId.InvalidElementId;
        }

        internal ElementId AddElement(Element e)
        {
            var id = new ElementId(nextId++);
            elements[id.IntegerValue] = e;
            Journal(() => () => { elements.Remove(id.IntegerValue); e.deleted = true; added.Remove(id); });
            added.Add(id);
            return id;
        }
        /// <summary>Deletes the element and the elements that depend on it (its inserts and the elements of its type); returns all deleted ids.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            var e = GetElement(elementId);
            if (e == null) throw new Exceptions.ArgumentException("The element does not exist in the document.");
            var gone = new List<Element> { e };
            for (int i = 0; i < gone.Count; i++)
                foreach (var d in elements.Values.Where(x => !gone.Contains(x) && (x.typeId == gone[i].Id || (x as FamilyInstance)?.hostId == gone[i].Id || (x is FamilySymbol s && s.familyId == gone[i].Id))).ToList())
                    gone.Add(d);
            foreach (var g in gone)
            {
                var x = g;
                Journal(() => () => { elements[x.Id.IntegerValue] = x; x.deleted = false; deletedIds.Remove(x.Id); });
                elements.Remove(x.Id.IntegerValue); x.deleted = true; deletedIds.Add(x.Id);
            }
            return gone.Select(g => g.Id).ToList();
        }
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            var all = new List<ElementId>();
            foreach (var id in elementIds.ToList()) if (GetElement(id) != null) all.AddRange(Delete(id));
            return all;
        }
        public ICollection<ElementId> Delete(Element element) => Delete(element.Id);

        /// <summary>Records how to undo a change; refuses the change where no transaction is open.</summary>
        internal void Journal(Func<Action> makeUndo)
        {
            if (loading) return;
            if (openTransaction == null) throw new Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of transaction.");
            undo.Add(makeUndo());
        }
        /// <summary>Notes a change of an element: of one of its parameters, or of its geometry.</summary>
        internal void Touch(ElementId id, ElementId parameter = null, bool geometryChanged = false)
        {
            if (loading || added.Contains(id)) return;
            modified.Add(id);
            if (parameter != null) parameters.Add(Tuple.Create(id, parameter));
            if (geometryChanged || (parameter != null && parameter.IntegerValue < 0)) geometry.Add(id);
        }
        private DocumentChangedEventArgs Args(string name) => new DocumentChangedEventArgs(this, name, added.ToList(), modified.ToList(), deletedIds.ToList(), geometry, parameters);
        /// <summary>Executes the enabled updaters whose triggers match the transaction's changes (the transaction still open).</summary>
        internal void RunUpdaters(string name)
        {
            var args = Args(name);
            foreach (var up in UpdaterRegistry.Enabled(this)) up.Fire(this, args);
        }
        internal int Mark => undo.Count;
        internal void UndoTo(int mark)
        {
            for (int i = undo.Count - 1; i >= mark; i--) undo[i]();
            undo.RemoveRange(mark, undo.Count - mark);
        }
        internal void Forget() { if (groupDepth == 0) undo.Clear(); }
        /// <summary>Raises DocumentChanged for what the committed transaction added, changed and deleted.</summary>
        internal void Changed(string name)
        {
            IsModified = true;
            var args = Args(name);
            ClearChanges();
            Application?.OnDocumentChanged(args);
        }
        internal void ClearChanges() { added.Clear(); modified.Clear(); deletedIds.Clear(); geometry.Clear(); parameters.Clear(); }

        /// <summary>
        /// Regenerate does nothing in this stub, unlike Revit, which recomputes the geometry and
        /// dependent values of the elements changed in the open transaction.
        /// </summary>
        public void Regenerate() { }
        public bool Save() { if (IsModifiable) throw new Exceptions.InvalidOperationException("The document is currently modifiable! Close the transaction before calling Save."); if (string.IsNullOrEmpty(PathName)) throw new Exceptions.InvalidOperationException("The document has no path; use SaveAs."); if (Application != null && !Application.OnSaving(this)) return false; ModelFile.Save(this, PathName); IsModified = false; Application?.OnSaved(this); return true; }
        public void SaveAs(string filepath) { if (Application != null && !Application.OnSavingAs(this, filepath)) return; PathName = filepath; Title = System.IO.Path.GetFileNameWithoutExtension(filepath); Save(); Application?.OnSavedAs(this); }
        public bool Close() => Close(false);
        public bool Close(bool saveModified)
        {
            if (openTransaction != null) throw new Exceptions.InvalidOperationException("A transaction is still open.");
            if (saveModified && IsModified && !string.IsNullOrEmpty(PathName)) Save();
            Application?.OnClosing(this);
            IsValidObject = false;
            Application?.Closed(this);
            return true;
        }
        public bool LoadFamily(string filename) => LoadFamily(filename, out _);
        /// <summary>Makes a family named after the file (the file itself is not read: family files are not models).</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(filename);
            family = elements.Values.OfType<Family>().FirstOrDefault(f => f.Name == name);
            if (family != null) return false;
            family = new Family(this, BuiltInCategory.OST_GenericModel, name);
            new FamilySymbol(this, family, BuiltInCategory.OST_GenericModel).InitName(name);
            return true;
        }
        /// <summary>
        /// EditFamily always throws in this stub, unlike Revit, which opens the loaded family as a
        /// family document for editing.
        /// </summary>
        public Document EditFamily(Family loadedFamily) => throw new Exceptions.InvalidOperationException("Family editing needs the host's family editor.");
        public void Dispose() { }
        public override string ToString() => Title;
        public PlanTopology get_PlanTopology(Level level) => new PlanTopology(this, level);
        /// <summary>Loads one type of a family: the family named after the file (made when missing) with a type named <paramref name="symbolName"/>.</summary>
        public bool LoadFamilySymbol(string filename, string symbolName)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(filename);
            var family = elements.Values.OfType<Family>().FirstOrDefault(f => f.Name == name);
            if (family != null && elements.Values.OfType<FamilySymbol>().Any(s => s.familyId == family.Id && s.Name == symbolName)) return false;
            if (family == null) family = new Family(this, BuiltInCategory.OST_GenericModel, name);
            new FamilySymbol(this, family, BuiltInCategory.OST_GenericModel).InitName(symbolName);
            return true;
        }
        /// <summary>IFC and SAT files are written by the host's exporters only: nothing is exported here.</summary>
        public bool Export(string folder, string name, IFCExportOptions options) => false;
        public bool Export(string folder, string name, ICollection<ElementId> views, SATExportOptions options) => false;
        /// <summary>An import instance for the file, placed in the view (the file's geometry is read by the host only).</summary>
        public ElementId Import(string file, SATImportOptions options, View pDBView)
        {
            if (Application != null && !Application.OnImporting(this)) return ElementId.InvalidElementId;
            var id = new ImportInstance(this) { OwnerViewId = pDBView?.Id ?? ElementId.InvalidElementId }.Id;
            Application?.OnImported(this);
            return id;
        }
    }

    /// <summary>The parameters of a family being edited.</summary>
    public class FamilyManager : APIObject
    {
        internal readonly List<FamilyParameter> parameters = new List<FamilyParameter>();
        public FamilyParameterSet Parameters { get { var s = new FamilyParameterSet(); parameters.ForEach(s.Append); return s; } }
        public FamilyParameter get_Parameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);
        public FamilyParameter NewParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            if (get_Parameter(parameterName) != null) throw new Exceptions.ArgumentException("The family already has a parameter named " + parameterName + ".");
            var p = new FamilyParameter(new Definition(parameterName, parameterType, parameterGroup), isInstance);
            parameters.Add(p); return p;
        }
    }
    public class FamilyParameter : APIObject
    {
        internal FamilyParameter(Definition d, bool instance) { Definition = d; IsInstance = instance; }
        public Definition Definition { get; }
        public bool IsInstance { get; }
    }
    public class FamilyParameterSet : ApiArray<FamilyParameter> { }

    public enum ElementTypeGroup { WallType = 0, FloorType = 1, RoofType = 2, TextNoteType = 3, ViewTypeThreeD = 4 }
    public enum DisplayUnit { IMPERIAL = 0, METRIC = 1 }

    public class Settings : APIObject
    {
        public Categories Categories { get; } = new Categories();
    }

    public class ProjectInfo : Element
    {
        internal ProjectInfo(Document d) : base(d, BuiltInCategory.OST_ProjectInformation) { InitName(d.Title); }
        /// <summary>The project's number (empty until set).</summary>
        public string Number { get; set; } = string.Empty;
    }

    public enum TransactionStatus { Uninitialized = 0, Started = 1, RolledBack = 2, Committed = 3, Pending = 4, Error = 5, Proceed = 6 }

    /// <summary>A change of the document that commits or rolls back whole; rolling back undoes every change made since Start.</summary>
    public class Transaction : IDisposable
    {
        private readonly Document doc;
        private int mark;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        private FailureHandlingOptions options = new FailureHandlingOptions();
        private string name;
        public Transaction(Document document) : this(document, "") { }
        public Transaction(Document document, string name) { doc = document; this.name = name; }
        public TransactionStatus Start()
        {
            if (string.IsNullOrEmpty(name)) throw new Exceptions.InvalidOperationException("The transaction has no name.");
            return Start(name);
        }
        public TransactionStatus Start(string transactionName)
        {
            if (doc.openTransaction != null) throw new Exceptions.InvalidOperationException("Another transaction is already open in the document.");
            name = transactionName;
            doc.openTransaction = this; mark = doc.Mark; status = TransactionStatus.Started;
            if (doc.groupDepth == 0) doc.ClearChanges();
            return status;
        }
        public TransactionStatus Commit() => Commit(options);
        public TransactionStatus Commit(FailureHandlingOptions failureHandlingOptions)
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            var pre = failureHandlingOptions?.Preprocessor;
            // The FailuresAccessor handed to the preprocessor carries no messages here, and no
            // FailuresProcessing event is raised, while Revit passes the preprocessor the failures
            // that the transaction posted.
            if (pre != null && pre.PreprocessFailures(new FailuresAccessor(doc)) == FailureProcessingResult.ProceedWithRollBack) return RollBack();
            doc.RunUpdaters(name);
            doc.openTransaction = null; status = TransactionStatus.Committed;
            doc.Forget();
            doc.Changed(name);
            return status;
        }
        public TransactionStatus RollBack() => RollBack(options);
        public TransactionStatus RollBack(FailureHandlingOptions failureHandlingOptions)
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            doc.UndoTo(mark);
            doc.openTransaction = null; status = TransactionStatus.RolledBack;
            doc.ClearChanges();
            return status;
        }
        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status != TransactionStatus.Uninitialized;
        public bool HasEnded() => status == TransactionStatus.Committed || status == TransactionStatus.RolledBack;
        public string GetName() => name;
        public void SetName(string name) => this.name = name;
        public FailureHandlingOptions GetFailureHandlingOptions() => options;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) => this.options = options;
        public bool IsValidObject => true;
        public void Dispose() { if (status == TransactionStatus.Started) RollBack(); }
    }

    public class SubTransaction : IDisposable
    {
        private readonly Document doc;
        private int mark;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        public SubTransaction(Document document) { doc = document; }
        public TransactionStatus Start()
        {
            if (doc.openTransaction == null) throw new Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            mark = doc.Mark; return status = TransactionStatus.Started;
        }
        /// <summary>
        /// Commit sets the status without checking that Start was called, whereas Revit throws for
        /// a sub-transaction that has not been started; either way the changes stay in the
        /// enclosing transaction's journal.
        /// </summary>
        public TransactionStatus Commit() => status = TransactionStatus.Committed;
        /// <summary>
        /// RollBack has no started check in this stub either, unlike Revit, which throws when the
        /// sub-transaction has not been started.
        /// </summary>
        public TransactionStatus RollBack() { doc.UndoTo(mark); return status = TransactionStatus.RolledBack; }
        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status != TransactionStatus.Uninitialized;
        public bool HasEnded() => status == TransactionStatus.Committed || status == TransactionStatus.RolledBack;
        public void Dispose() { if (status == TransactionStatus.Started) RollBack(); }
    }

    /// <summary>Groups transactions: rolling the group back undoes the transactions committed in it.</summary>
    public class TransactionGroup : IDisposable
    {
        private readonly Document doc;
        private int mark;
        private TransactionStatus status = TransactionStatus.Uninitialized;
        private string name;
        public TransactionGroup(Document document) : this(document, "") { }
        public TransactionGroup(Document document, string name) { doc = document; this.name = name; }
        public TransactionStatus Start() => Start(name);
        public TransactionStatus Start(string transGroupName)
        {
            if (doc.openTransaction != null) throw new Exceptions.InvalidOperationException("A transaction is open in the document.");
            name = transGroupName; mark = doc.Mark; doc.groupDepth++;
            return status = TransactionStatus.Started;
        }
        public TransactionStatus Commit() => End(TransactionStatus.Committed);
        /// <summary>
        /// Assimilate acts exactly like Commit in this stub, while in Revit it merges the group's
        /// transactions into one undo entry named after the group.
        /// </summary>
        public TransactionStatus Assimilate() => End(TransactionStatus.Committed);
        public TransactionStatus RollBack()
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has not been started.");
            doc.openTransaction = null;
            doc.UndoTo(mark); doc.groupDepth--;
            return status = TransactionStatus.RolledBack;
        }
        private TransactionStatus End(TransactionStatus s)
        {
            if (status != TransactionStatus.Started) throw new Exceptions.InvalidOperationException("The group has not been started.");
            doc.groupDepth--; doc.Forget();
            return status = s;
        }
        public TransactionStatus GetStatus() => status;
        public bool HasStarted() => status != TransactionStatus.Uninitialized;
        public bool HasEnded() => status == TransactionStatus.Committed || status == TransactionStatus.RolledBack;
        public string GetName() => name;
        public void SetName(string name) => this.name = name;
        public void Dispose() { if (status == TransactionStatus.Started) RollBack(); }
    }

    public enum FailureProcessingResult { Continue = 0, ProceedWithRollBack = 1, ProceedWithCommit = 2, WaitForUserInput = 3 }
    public enum FailureSeverity { None = 0, Warning = 1, Error = 2, DocumentCorruption = 3 }
    public enum FailureResolutionType { Invalid = -1, Default = 0, MoveElements = 4, DeleteElements = 2, DetachElements = 6, FixElements = 5, UnlockConstraints = 8, SkipElements = 3, SetValue = 9, SaveDocument = 10, ShowElements = 11, CreateElements = 1, QuitEditMode = 7, Others = 12 }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class FailureHandlingOptions : APIObject
    {
        internal IFailuresPreprocessor Preprocessor;
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { Preprocessor = preprocessor; return this; }
        public IFailuresPreprocessor GetFailuresPreprocessor() => Preprocessor;
        public bool ClearAfterRollback { get; private set; }
        public FailureHandlingOptions SetClearAfterRollback(bool clear) { ClearAfterRollback = clear; return this; }
        public bool ForcedModalHandling { get; private set; } = true;
        public FailureHandlingOptions SetForcedModalHandling(bool forced) { ForcedModalHandling = forced; return this; }
    }

    public class GuidEnum : APIObject
    {
        public GuidEnum(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
    }

    public class FailureDefinitionId : GuidEnum
    {
        public FailureDefinitionId(Guid guid) : base(guid) { }
        public override bool Equals(object obj) => obj is FailureDefinitionId f && f.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(FailureDefinitionId a, FailureDefinitionId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        public static bool operator !=(FailureDefinitionId a, FailureDefinitionId b) => !(a == b);
    }

    /// <summary>A warning or error posted while a transaction ends (the stand-in posts none of its own).</summary>
    public class FailureMessageAccessor : APIObject
    {
        internal FailureMessageAccessor(FailureDefinitionId id, FailureSeverity severity, string text, ICollection<ElementId> failing)
        {
            definition = id; this.severity = severity; this.text = text; this.failing = failing;
        }
        private readonly FailureDefinitionId definition; private readonly FailureSeverity severity; private readonly string text; private readonly ICollection<ElementId> failing;
        private FailureResolutionType current = FailureResolutionType.Invalid;
        public FailureDefinitionId GetFailureDefinitionId() => definition;
        public FailureSeverity GetSeverity() => severity;
        public string GetDescriptionText() => text;
        public ICollection<ElementId> GetFailingElementIds() => failing.ToList();
        public ElementId GetFailingElementId() => failing.FirstOrDefault() ?? ElementId.InvalidElementId;
        public ICollection<ElementId> GetAdditionalElementIds() => new List<ElementId>();
        public bool HasResolutions() => severity == FailureSeverity.Error;
        public bool HasResolutionOfType(FailureResolutionType type) => HasResolutions() && type == FailureResolutionType.DeleteElements;
        public IList<FailureResolutionType> GetResolutions() => HasResolutions() ? new List<FailureResolutionType> { FailureResolutionType.DeleteElements } : new List<FailureResolutionType>();
        public void SetCurrentResolutionType(FailureResolutionType type) => current = type;
    }

    public class FailuresAccessor : APIObject
    {
        private readonly Document doc;
        internal readonly List<FailureMessageAccessor> messages = new List<FailureMessageAccessor>();
        internal FailuresAccessor(Document d) { doc = d; }
        public Document GetDocument() => doc;
        public IList<FailureMessageAccessor> GetFailureMessages() => messages.ToList();
        public IList<FailureMessageAccessor> GetFailureMessages(FailureSeverity severity) => messages.Where(m => m.GetSeverity() == severity).ToList();
        public FailureSeverity GetSeverity() => messages.Count == 0 ? FailureSeverity.None : messages.Max(m => m.GetSeverity());
        public void DeleteAllWarnings() => messages.RemoveAll(m => m.GetSeverity() == FailureSeverity.Warning);
        public void DeleteWarning(FailureMessageAccessor failure) => messages.Remove(failure);
        public void DeleteElements(IList<ElementId> idsToDelete) => doc.Delete(idsToDelete.ToList());
        public void DeleteElement(ElementId idToDelete) => doc.Delete(idToDelete);
        public void ResolveFailure(FailureMessageAccessor failure) { if (failure.HasResolutions()) doc.Delete(failure.GetFailingElementIds()); messages.Remove(failure); }
        public void ResolveFailures(IList<FailureMessageAccessor> failures) { foreach (var f in failures.ToList()) ResolveFailure(f); }
        public bool IsFailureAddin(FailureMessageAccessor failure) => false;
        public TransactionStatus RollBackPendingTransaction() { doc.openTransaction?.RollBack(); return TransactionStatus.RolledBack; }
    }

    public static class BuiltInFailures
    {
        public static class OverlapFailures
        {
            public static FailureDefinitionId DimensionMutuallyConstrained => new FailureDefinitionId(new Guid("11111111-0000-0000-0000-000000000001"));
        }
        public static class InaccurateFailures
        {
            public static FailureDefinitionId RoomNotEnclosed => new FailureDefinitionId(new Guid("11111111-0000-0000-0000-000000000002"));
        }
    }

    public class FailureDefinitionAccessor : APIObject
    {
        private readonly FailureDefinitionId id; private readonly FailureSeverity severity; private readonly string text;
        private FailureResolutionType defaultResolution;
        internal FailureDefinitionAccessor(FailureDefinitionId id, FailureSeverity severity, string text)
        {
            this.id = id; this.severity = severity; this.text = text;
            defaultResolution = HasResolutions() ? FailureResolutionType.DeleteElements : FailureResolutionType.Invalid;
        }
        public FailureDefinitionId GetId() => id;
        public FailureSeverity GetSeverity() => severity;
        public string GetDescriptionText() => text;
        /// <summary>Errors are resolved by deleting the failing elements, as the host's failure processing does here.</summary>
        public IList<FailureResolutionType> GetApplicableResolutionTypes() => HasResolutions() ? new List<FailureResolutionType> { FailureResolutionType.DeleteElements } : new List<FailureResolutionType>();
        public bool HasResolutions() => severity == FailureSeverity.Error;
        public bool IsResolutionApplicable(FailureResolutionType type) => GetApplicableResolutionTypes().Contains(type);
        public string GetResolutionCaption(FailureResolutionType type) => IsResolutionApplicable(type) ? "Delete Element(s)" : "";
        public FailureResolutionType GetDefaultResolutionType() => defaultResolution;
        public void SetDefaultResolutionType(FailureResolutionType type)
        {
            if (!IsResolutionApplicable(type)) throw new Exceptions.ArgumentException("The resolution type is not applicable to the failure.");
            defaultResolution = type;
        }
    }

    public class FailureDefinitionRegistry : APIObject
    {
            /// <summary>The failures the host knows: those it raises itself.</summary>
        private static readonly List<FailureDefinitionAccessor> definitions = new List<FailureDefinitionAccessor>
        {
            new FailureDefinitionAccessor(BuiltInFailures.OverlapFailures.DimensionMutuallyConstrained, FailureSeverity.Warning, "Dimensions are mutually constrained."),
        };
        /// <summary>
        /// Looking up a failure such as RoomNotEnclosed gives null in this stub, because the list
        /// holds only one definition, whereas Revit's registry finds every built-in failure
        /// definition.
        /// </summary>
        public FailureDefinitionAccessor FindFailureDefinition(FailureDefinitionId id) => definitions.FirstOrDefault(d => d.GetId() == id);
        public IList<FailureDefinitionAccessor> ListAllFailureDefinitions() => definitions.ToList();
    }

    public class DocumentSet : ApiArray<Document>
    {
        public bool Insert(Document item) { if (Contains(item)) return false; Append(item); return true; }
        public bool Contains(Document item) => Items.Contains(item);
        public int Erase(Document item) => Items.Remove(item) ? 1 : 0;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public enum LanguageType { Unknown = -1, English_USA = 0, German = 1, Spanish = 2, French = 3, Italian = 4, Dutch = 5, Chinese_Simplified = 6, Chinese_Traditional = 7, Japanese = 8, Korean = 9, Russian = 10 }
    public enum ProductType { Architecture = 0, Structure = 1, MEP = 2, Revit = 3, LT = 4, Unknown = 5 }

    /// <summary>The events of the host application an add-in hooks at startup.</summary>
    public class ControlledApplication
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved;
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;
        public event EventHandler<DocumentOpeningEventArgs> DocumentOpening;
        public event EventHandler<DocumentCreatingEventArgs> DocumentCreating;
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;
        public event EventHandler<FileImportingEventArgs> FileImporting;
        public event EventHandler<FileImportedEventArgs> FileImported;
        /// <summary>Raised by the host's printing, exporting, worksharing and start-up, which the stand-in has not.</summary>
        public event EventHandler<DocumentPrintingEventArgs> DocumentPrinting;
        public event EventHandler<DocumentPrintedEventArgs> DocumentPrinted;
        public event EventHandler<ViewPrintingEventArgs> ViewPrinting;
        public event EventHandler<ViewPrintedEventArgs> ViewPrinted;
        public event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral;
        public event EventHandler<DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral;
        public event EventHandler<FileExportingEventArgs> FileExporting;
        public event EventHandler<FileExportedEventArgs> FileExported;
        public event EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        internal bool Raise<T>(EventHandler<T> handler, T args) where T : EventArgs { handler?.Invoke(this, args); return !(args is RevitAPIPreEventArgs pre && pre.IsCancelled()); }
        internal bool OnOpening(string path) => Raise(DocumentOpening, new DocumentOpeningEventArgs(path));
        internal bool OnCreating(string template) => Raise(DocumentCreating, new DocumentCreatingEventArgs(template));
        internal bool OnSaving(Document d) => Raise(DocumentSaving, new DocumentSavingEventArgs(d));
        internal bool OnSavingAs(Document d, string path) => Raise(DocumentSavingAs, new DocumentSavingAsEventArgs(d, path));
        internal void OnSavedAs(Document d) => Raise(DocumentSavedAs, new DocumentSavedAsEventArgs(d));
        internal bool OnImporting(Document d) => Raise(FileImporting, new FileImportingEventArgs(d));
        internal void OnImported(Document d) => Raise(FileImported, new FileImportedEventArgs(d));
        public Creation.Application Create { get; } = new Creation.Application();
        public AddInId ActiveAddInId { get; internal set; } = new AddInId(Guid.Empty);
        public bool IsQuiescent => true;
        public bool IsLateAddinLoading => false;
        public string RecordingJournalFilename => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "journal.txt");
        private readonly List<string> journal = new List<string>();
        public IList<string> JournalComments => journal.ToList();
        public void WriteJournalComment(string comment, bool timeStamp) => journal.Add(timeStamp ? DateTime.Now.ToString("s") + " " + comment : comment);
        private IDictionary<string, string> libraryPaths = new Dictionary<string, string>();
        public IDictionary<string, string> GetLibraryPaths() => new Dictionary<string, string>(libraryPaths);
        public void SetLibraryPaths(IDictionary<string, string> paths) => libraryPaths = new Dictionary<string, string>(paths);
        public DefinitionFile OpenSharedParameterFile() => string.IsNullOrEmpty(SharedParametersFilename) ? null : DefinitionFile.Open(SharedParametersFilename);
        /// <summary>
        /// VersionNumber, VersionName, VersionBuild and Language are fixed values in this stub,
        /// while Revit reports the version and user-interface language of the running installation.
        /// </summary>
        public string VersionNumber => "2014";
        public string VersionName => "Revit 2014";
        public string VersionBuild => "20130308_1515(x64)";
        public LanguageType Language => LanguageType.Chinese_Simplified;
        public ProductType Product => ProductType.Revit;
        public string AllUsersAddinsLocation => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Addins", VersionNumber);
        public string CurrentUserAddinsLocation => AllUsersAddinsLocation;
        public string SharedParametersFilename { get; set; } = "";
        internal void OnDocumentChanged(DocumentChangedEventArgs e) => DocumentChanged?.Invoke(this, e);
        internal void OnOpened(Document d) => DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(d));
        internal void OnClosing(Document d) => DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(d));
        internal void OnClosed(Document d) => DocumentClosed?.Invoke(this, new DocumentClosedEventArgs(d.GetHashCode()));
        internal void OnCreated(Document d) => DocumentCreated?.Invoke(this, new DocumentCreatedEventArgs(d));
        internal void OnSaved(Document d) => DocumentSaved?.Invoke(this, new DocumentSavedEventArgs(d));
        internal IList<Delegate> Handlers => new Delegate[] { DocumentChanged, DocumentOpened, DocumentClosing, DocumentClosed, DocumentSaved, DocumentCreated, FailuresProcessing }.Where(d => d != null).ToList();
    }

    /// <summary>The host application: its open documents, which it opens from model files (see README.md).</summary>
    public class Application : ControlledApplication
    {
        private readonly DocumentSet documents = new DocumentSet();
        public DocumentSet Documents => documents;
        public string Username { get; set; } = Environment.UserName;
        /// <summary>
        /// FamilyTemplatePath is always empty here, while Revit gives the configured folder of
        /// family templates.
        /// </summary>
        public string FamilyTemplatePath => "";
        public double ShortCurveTolerance => 1.0 / 256;
        public Document OpenDocumentFile(string filename)
        {
            if (!OnOpening(filename)) throw new Exceptions.OperationCanceledException("Opening the document was cancelled.");
            var d = ModelFile.Load(this, filename);
            documents.Insert(d);
            OnOpened(d);
            return d;
        }
        /// <summary>
        /// openOptions is ignored in this stub, whereas Revit applies them, for example to detach
        /// from central or to choose worksets.
        /// </summary>
        public Document OpenDocumentFile(ModelPath modelPath, OpenOptions openOptions) => OpenDocumentFile(ModelPathUtils.ConvertModelPathToUserVisiblePath(modelPath));
        /// <summary>A new empty project (the template is not read) holding one level at zero.</summary>
        public Document NewProjectDocument(string templateFileName)
        {
            if (!OnCreating(templateFileName)) throw new Exceptions.OperationCanceledException("Creating the document was cancelled.");
            var d = new Document(this, null);
            d.loading = true; new Level(d, 0).InitName("标高 1"); d.loading = false;
            documents.Insert(d);
            OnCreated(d);
            return d;
        }
        /// <summary>
        /// unitSystem is ignored here, and the result is the same as NewProjectDocument with an
        /// empty template name, while Revit builds a project with imperial or metric default units.
        /// </summary>
        public Document NewProjectDocument(UnitSystem unitSystem) => NewProjectDocument("");
        /// <summary>
        /// The template file is not read and neither DocumentCreating nor DocumentCreated is raised
        /// in this stub, while Revit builds the family document from the given template.
        /// </summary>
        public Document NewFamilyDocument(string templateFileName) { var d = new Document(this, null) { IsFamilyDocument = true, Title = "族1" }; documents.Insert(d); return d; }
        /// <summary>
        /// OpenIFCDocument always throws here, unlike Revit, which opens the IFC file as a new
        /// document.
        /// </summary>
        public Document OpenIFCDocument(string fileName) => throw new Exceptions.InvalidOperationException("IFC files cannot be opened here.");
        public static FailureDefinitionRegistry GetFailureDefinitionRegistry() => new FailureDefinitionRegistry();
        /// <summary>The processor the host hands the failures no transaction handled (the stand-in posts none).</summary>
        public static void RegisterFailuresProcessor(IFailuresProcessor processor) => FailuresProcessor = processor;
        internal static IFailuresProcessor FailuresProcessor { get; private set; }
        internal void Closed(Document d) { documents.Erase(d); OnClosed(d); }
    }

    public interface IFailuresProcessor
    {
        void Dismiss(Document document);
        FailureProcessingResult ProcessFailures(FailuresAccessor data);
    }

    public enum UnitSystem { Imperial = 0, Metric = 1 }
}
