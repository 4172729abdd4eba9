/*
 * Adapts the host's ControlledApplication to the Core IControlledApplication interface by holding
 * one host instance and forwarding every property, method and event to it. Host API objects in
 * results go through Utils.Wrap<T> to become Core interfaces, host enums are cast to Core enums,
 * and strings, flags and dictionaries pass through. Each event's add and remove accessors go
 * through EventBridge, which is given the host object, the event name, this wrapper, the
 * subscriber and a lambda that builds Core args from host args. Every '-ing' event and
 * FailuresProcessing also pass a second lambda that copies the Core args' outcome back onto the
 * host args.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.ApplicationServices
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ControlledApplication and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.ApplicationServices.ControlledApplication), typeof(Core.ApplicationServices.IControlledApplication), typeof(ControlledApplication))]
    public class ControlledApplication : Core.ApplicationServices.IControlledApplication
    {
        /// <summary>
        /// The wrapper's only state is the host object that every member reads and writes. The
        /// private setter means only this class assigns it, and only the constructor does so.
        /// </summary>
        public Autodesk.Revit.ApplicationServices.ControlledApplication RvtControlledApplication { get; private set; }

        /// <summary>
        /// Callers must pass a non-null host object. It is stored without a check and each member
        /// dereferences it, so a null here shows up later as a NullReferenceException on first use.
        /// </summary>
        public ControlledApplication(Autodesk.Revit.ApplicationServices.ControlledApplication controlledApplication)
        {
            RvtControlledApplication = controlledApplication;
        }

        /// <summary>
        /// Wrapped on every read rather than cached, so each get calls Utils.Wrap again on whatever
        /// the host reports at that moment.
        /// </summary>
        public IAddInId ActiveAddInId => Utils.Wrap<IAddInId>(RvtControlledApplication.ActiveAddInId);

        /// <summary>
        /// Both accessors go straight to the host, so a value set here is the one the host itself
        /// holds and reports back; the wrapper keeps no copy.
        /// </summary>
        public string SharedParametersFilename
        {
            get { return RvtControlledApplication.SharedParametersFilename; }
            set { RvtControlledApplication.SharedParametersFilename = value; }
        }

        /// <summary>
        /// An explicit enum cast keeps the underlying number, so
        /// Core.ApplicationServices.ProductType has to number its members exactly as the host enum
        /// does. A host value with no Core counterpart still casts, giving an unnamed Core value.
        /// </summary>
        public Core.ApplicationServices.ProductType Product => (Core.ApplicationServices.ProductType)RvtControlledApplication.Product;

        /// <summary>
        /// This is the same numeric cast as Product, so LanguageType members must line up with the
        /// host's by value. For example, the host member numbered 3 becomes whichever Core member
        /// is numbered 3.
        /// </summary>
        public Core.ApplicationServices.LanguageType Language => (Core.ApplicationServices.LanguageType)RvtControlledApplication.Language;

        public bool IsQuiescent => RvtControlledApplication.IsQuiescent;

        public string VersionBuild => RvtControlledApplication.VersionBuild;

        public string VersionNumber => RvtControlledApplication.VersionNumber;

        public string VersionName => RvtControlledApplication.VersionName;

        /// <summary>
        /// Create is wrapped on each read, like ActiveAddInId, so callers only ever see the Core
        /// ICreationApplication.
        /// </summary>
        public Core.Creation.ICreationApplication Create => Utils.Wrap<Core.Creation.ICreationApplication>(RvtControlledApplication.Create);

        public string AllUsersAddinsLocation => RvtControlledApplication.AllUsersAddinsLocation;

        public string CurrentUserAddinsLocation => RvtControlledApplication.CurrentUserAddinsLocation;

        public string RecordingJournalFilename => RvtControlledApplication.RecordingJournalFilename;

        public bool IsLateAddinLoading => RvtControlledApplication.IsLateAddinLoading;

        /// <summary>
        /// Both arguments go to the host unchanged; the wrapper adds no formatting or stamp of its
        /// own.
        /// </summary>
        public void WriteJournalComment(string comment, bool timeStamp) => RvtControlledApplication.WriteJournalComment(comment, timeStamp);

        /// <summary>
        /// The dictionary comes back from the host without wrapping because both its keys and its
        /// values are strings.
        /// </summary>
        public IDictionary<string, string> GetLibraryPaths() => RvtControlledApplication.GetLibraryPaths();

        /// <summary>
        /// Takes the same dictionary shape that GetLibraryPaths returns, so a read-modify-write
        /// round trip is: get the paths, change entries, then pass them back here.
        /// </summary>
        public void SetLibraryPaths(IDictionary<string, string> paths) => RvtControlledApplication.SetLibraryPaths(paths);

        /// <summary>
        /// The result reaches callers only as IDefinitionFile; the host file object stays inside
        /// the wrapper.
        /// </summary>
        public IDefinitionFile OpenSharedParameterFile() => Utils.Wrap<IDefinitionFile>(RvtControlledApplication.OpenSharedParameterFile());

        /// <summary>
        /// ApplicationInitialized builds empty Core args and ignores the host args entirely, so
        /// subscribers learn only that the event fired.
        /// </summary>
        public event EventHandler<Core.DB.ApplicationInitializedEventArgs> ApplicationInitialized
        {
            add { RvtControlledApplication.ApplicationInitialized += EventBridge.Add<DB.Events.ApplicationInitializedEventArgs, Core.DB.ApplicationInitializedEventArgs>(RvtControlledApplication, "ApplicationInitialized", this, value, e => new Core.DB.ApplicationInitializedEventArgs()); }
            // Remove is given the same host object, event name and subscriber that Add was given.
            // The -= only detaches something if the delegate it returns equals the one attached by
            // the matching add. Subscribers therefore have to unsubscribe with the same handler
            // instance they subscribed with, here and in every event below.
            remove { RvtControlledApplication.ApplicationInitialized -= EventBridge.Remove<DB.Events.ApplicationInitializedEventArgs>(RvtControlledApplication, "ApplicationInitialized", value); }
        }
        public event EventHandler<Core.DB.ProgressChangedEventArgs> ProgressChanged
        {
            // Caption, Position and UpperRange are copied as they are, with no scaling. A host
            // report of Position 40 with UpperRange 100 reaches subscribers as 40 and 100, and a
            // subscriber that wants a percentage computes 40 * 100 / 100 = 40 itself.
            add { RvtControlledApplication.ProgressChanged += EventBridge.Add<DB.Events.ProgressChangedEventArgs, Core.DB.ProgressChangedEventArgs>(RvtControlledApplication, "ProgressChanged", this, value, e => new Core.DB.ProgressChangedEventArgs(e.Caption, e.Position, e.UpperRange)); }
            remove { RvtControlledApplication.ProgressChanged -= EventBridge.Remove<DB.Events.ProgressChangedEventArgs>(RvtControlledApplication, "ProgressChanged", value); }
        }
        public event EventHandler<Core.DB.DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral
        {
            // The post-sync args carry only the wrapped document. There is no second lambda, so
            // nothing a subscriber does to the Core args flows back to the host.
            add { RvtControlledApplication.DocumentSynchronizedWithCentral += EventBridge.Add<DB.Events.DocumentSynchronizedWithCentralEventArgs, Core.DB.DocumentSynchronizedWithCentralEventArgs>(RvtControlledApplication, "DocumentSynchronizedWithCentral", this, value, e => new Core.DB.DocumentSynchronizedWithCentralEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.DocumentSynchronizedWithCentral -= EventBridge.Remove<DB.Events.DocumentSynchronizedWithCentralEventArgs>(RvtControlledApplication, "DocumentSynchronizedWithCentral", value); }
        }
        public event EventHandler<Core.DB.DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral
        {
            // The second lambda receives the Core args a and the host args e, and calls e.Cancel()
            // only when a.IsCancelled() is true. A subscriber that never cancels leaves the host
            // args untouched. The same pattern repeats for every '-ing' event below.
            add { RvtControlledApplication.DocumentSynchronizingWithCentral += EventBridge.Add<DB.Events.DocumentSynchronizingWithCentralEventArgs, Core.DB.DocumentSynchronizingWithCentralEventArgs>(RvtControlledApplication, "DocumentSynchronizingWithCentral", this, value, e => new Core.DB.DocumentSynchronizingWithCentralEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentSynchronizingWithCentral -= EventBridge.Remove<DB.Events.DocumentSynchronizingWithCentralEventArgs>(RvtControlledApplication, "DocumentSynchronizingWithCentral", value); }
        }
        public event EventHandler<Core.DB.DocumentOpenedEventArgs> DocumentOpened
        {
            add { RvtControlledApplication.DocumentOpened += EventBridge.Add<DB.Events.DocumentOpenedEventArgs, Core.DB.DocumentOpenedEventArgs>(RvtControlledApplication, "DocumentOpened", this, value, e => new Core.DB.DocumentOpenedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.DocumentOpened -= EventBridge.Remove<DB.Events.DocumentOpenedEventArgs>(RvtControlledApplication, "DocumentOpened", value); }
        }
        public event EventHandler<Core.DB.DocumentOpeningEventArgs> DocumentOpening
        {
            // Unlike the other document events, the opening args carry the host's PathName string
            // instead of a wrapped document.
            add { RvtControlledApplication.DocumentOpening += EventBridge.Add<DB.Events.DocumentOpeningEventArgs, Core.DB.DocumentOpeningEventArgs>(RvtControlledApplication, "DocumentOpening", this, value, e => new Core.DB.DocumentOpeningEventArgs(e.PathName), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentOpening -= EventBridge.Remove<DB.Events.DocumentOpeningEventArgs>(RvtControlledApplication, "DocumentOpening", value); }
        }
        public event EventHandler<Core.DB.FileExportedEventArgs> FileExported
        {
            add { RvtControlledApplication.FileExported += EventBridge.Add<DB.Events.FileExportedEventArgs, Core.DB.FileExportedEventArgs>(RvtControlledApplication, "FileExported", this, value, e => new Core.DB.FileExportedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.FileExported -= EventBridge.Remove<DB.Events.FileExportedEventArgs>(RvtControlledApplication, "FileExported", value); }
        }
        public event EventHandler<Core.DB.FileExportingEventArgs> FileExporting
        {
            add { RvtControlledApplication.FileExporting += EventBridge.Add<DB.Events.FileExportingEventArgs, Core.DB.FileExportingEventArgs>(RvtControlledApplication, "FileExporting", this, value, e => new Core.DB.FileExportingEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.FileExporting -= EventBridge.Remove<DB.Events.FileExportingEventArgs>(RvtControlledApplication, "FileExporting", value); }
        }
        public event EventHandler<Core.DB.FileImportedEventArgs> FileImported
        {
            add { RvtControlledApplication.FileImported += EventBridge.Add<DB.Events.FileImportedEventArgs, Core.DB.FileImportedEventArgs>(RvtControlledApplication, "FileImported", this, value, e => new Core.DB.FileImportedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.FileImported -= EventBridge.Remove<DB.Events.FileImportedEventArgs>(RvtControlledApplication, "FileImported", value); }
        }
        public event EventHandler<Core.DB.FileImportingEventArgs> FileImporting
        {
            add { RvtControlledApplication.FileImporting += EventBridge.Add<DB.Events.FileImportingEventArgs, Core.DB.FileImportingEventArgs>(RvtControlledApplication, "FileImporting", this, value, e => new Core.DB.FileImportingEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.FileImporting -= EventBridge.Remove<DB.Events.FileImportingEventArgs>(RvtControlledApplication, "FileImporting", value); }
        }
        public event EventHandler<Core.DB.DocumentCreatedEventArgs> DocumentCreated
        {
            add { RvtControlledApplication.DocumentCreated += EventBridge.Add<DB.Events.DocumentCreatedEventArgs, Core.DB.DocumentCreatedEventArgs>(RvtControlledApplication, "DocumentCreated", this, value, e => new Core.DB.DocumentCreatedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.DocumentCreated -= EventBridge.Remove<DB.Events.DocumentCreatedEventArgs>(RvtControlledApplication, "DocumentCreated", value); }
        }
        public event EventHandler<Core.DB.DocumentCreatingEventArgs> DocumentCreating
        {
            // The creating args carry e.Template as the host gives it, rather than a document.
            add { RvtControlledApplication.DocumentCreating += EventBridge.Add<DB.Events.DocumentCreatingEventArgs, Core.DB.DocumentCreatingEventArgs>(RvtControlledApplication, "DocumentCreating", this, value, e => new Core.DB.DocumentCreatingEventArgs(e.Template), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentCreating -= EventBridge.Remove<DB.Events.DocumentCreatingEventArgs>(RvtControlledApplication, "DocumentCreating", value); }
        }
        public event EventHandler<Core.DB.DocumentClosedEventArgs> DocumentClosed
        {
            // The closed args receive the host DocumentId value unwrapped, while DocumentClosing
            // just below wraps e.Document.
            add { RvtControlledApplication.DocumentClosed += EventBridge.Add<DB.Events.DocumentClosedEventArgs, Core.DB.DocumentClosedEventArgs>(RvtControlledApplication, "DocumentClosed", this, value, e => new Core.DB.DocumentClosedEventArgs(e.DocumentId)); }
            remove { RvtControlledApplication.DocumentClosed -= EventBridge.Remove<DB.Events.DocumentClosedEventArgs>(RvtControlledApplication, "DocumentClosed", value); }
        }
        public event EventHandler<Core.DB.DocumentClosingEventArgs> DocumentClosing
        {
            add { RvtControlledApplication.DocumentClosing += EventBridge.Add<DB.Events.DocumentClosingEventArgs, Core.DB.DocumentClosingEventArgs>(RvtControlledApplication, "DocumentClosing", this, value, e => new Core.DB.DocumentClosingEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentClosing -= EventBridge.Remove<DB.Events.DocumentClosingEventArgs>(RvtControlledApplication, "DocumentClosing", value); }
        }
        public event EventHandler<Core.DB.ViewPrintedEventArgs> ViewPrinted
        {
            add { RvtControlledApplication.ViewPrinted += EventBridge.Add<DB.Events.ViewPrintedEventArgs, Core.DB.ViewPrintedEventArgs>(RvtControlledApplication, "ViewPrinted", this, value, e => new Core.DB.ViewPrintedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.ViewPrinted -= EventBridge.Remove<DB.Events.ViewPrintedEventArgs>(RvtControlledApplication, "ViewPrinted", value); }
        }
        public event EventHandler<Core.DB.ViewPrintingEventArgs> ViewPrinting
        {
            add { RvtControlledApplication.ViewPrinting += EventBridge.Add<DB.Events.ViewPrintingEventArgs, Core.DB.ViewPrintingEventArgs>(RvtControlledApplication, "ViewPrinting", this, value, e => new Core.DB.ViewPrintingEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.ViewPrinting -= EventBridge.Remove<DB.Events.ViewPrintingEventArgs>(RvtControlledApplication, "ViewPrinting", value); }
        }
        public event EventHandler<Core.DB.DocumentPrintedEventArgs> DocumentPrinted
        {
            add { RvtControlledApplication.DocumentPrinted += EventBridge.Add<DB.Events.DocumentPrintedEventArgs, Core.DB.DocumentPrintedEventArgs>(RvtControlledApplication, "DocumentPrinted", this, value, e => new Core.DB.DocumentPrintedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.DocumentPrinted -= EventBridge.Remove<DB.Events.DocumentPrintedEventArgs>(RvtControlledApplication, "DocumentPrinted", value); }
        }
        public event EventHandler<Core.DB.DocumentPrintingEventArgs> DocumentPrinting
        {
            add { RvtControlledApplication.DocumentPrinting += EventBridge.Add<DB.Events.DocumentPrintingEventArgs, Core.DB.DocumentPrintingEventArgs>(RvtControlledApplication, "DocumentPrinting", this, value, e => new Core.DB.DocumentPrintingEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentPrinting -= EventBridge.Remove<DB.Events.DocumentPrintingEventArgs>(RvtControlledApplication, "DocumentPrinting", value); }
        }
        public event EventHandler<Core.DB.DocumentSavedAsEventArgs> DocumentSavedAs
        {
            add { RvtControlledApplication.DocumentSavedAs += EventBridge.Add<DB.Events.DocumentSavedAsEventArgs, Core.DB.DocumentSavedAsEventArgs>(RvtControlledApplication, "DocumentSavedAs", this, value, e => new Core.DB.DocumentSavedAsEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.DocumentSavedAs -= EventBridge.Remove<DB.Events.DocumentSavedAsEventArgs>(RvtControlledApplication, "DocumentSavedAs", value); }
        }
        public event EventHandler<Core.DB.DocumentSavingAsEventArgs> DocumentSavingAs
        {
            add { RvtControlledApplication.DocumentSavingAs += EventBridge.Add<DB.Events.DocumentSavingAsEventArgs, Core.DB.DocumentSavingAsEventArgs>(RvtControlledApplication, "DocumentSavingAs", this, value, e => new Core.DB.DocumentSavingAsEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentSavingAs -= EventBridge.Remove<DB.Events.DocumentSavingAsEventArgs>(RvtControlledApplication, "DocumentSavingAs", value); }
        }
        public event EventHandler<Core.DB.DocumentSavedEventArgs> DocumentSaved
        {
            add { RvtControlledApplication.DocumentSaved += EventBridge.Add<DB.Events.DocumentSavedEventArgs, Core.DB.DocumentSavedEventArgs>(RvtControlledApplication, "DocumentSaved", this, value, e => new Core.DB.DocumentSavedEventArgs(Utils.Wrap<IDocument>(e.Document))); }
            remove { RvtControlledApplication.DocumentSaved -= EventBridge.Remove<DB.Events.DocumentSavedEventArgs>(RvtControlledApplication, "DocumentSaved", value); }
        }
        public event EventHandler<Core.DB.DocumentSavingEventArgs> DocumentSaving
        {
            add { RvtControlledApplication.DocumentSaving += EventBridge.Add<DB.Events.DocumentSavingEventArgs, Core.DB.DocumentSavingEventArgs>(RvtControlledApplication, "DocumentSaving", this, value, e => new Core.DB.DocumentSavingEventArgs(Utils.Wrap<IDocument>(e.Document)), (a, e) => { if (a.IsCancelled()) e.Cancel(); }); }
            remove { RvtControlledApplication.DocumentSaving -= EventBridge.Remove<DB.Events.DocumentSavingEventArgs>(RvtControlledApplication, "DocumentSaving", value); }
        }
        public event EventHandler<Core.DB.FailuresProcessingEventArgs> FailuresProcessing
        {
            // Instead of a cancel check, the second lambda writes the Core result back with a
            // numeric enum cast. Whatever number a.GetProcessingResult() returns becomes the host
            // FailureProcessingResult with that same number, so the two enums must agree value by
            // value.
            add { RvtControlledApplication.FailuresProcessing += EventBridge.Add<DB.Events.FailuresProcessingEventArgs, Core.DB.FailuresProcessingEventArgs>(RvtControlledApplication, "FailuresProcessing", this, value, e => new Core.DB.FailuresProcessingEventArgs(Utils.Wrap<IFailuresAccessor>(e.GetFailuresAccessor())), (a, e) => e.SetProcessingResult((DB.FailureProcessingResult)a.GetProcessingResult())); }
            remove { RvtControlledApplication.FailuresProcessing -= EventBridge.Remove<DB.Events.FailuresProcessingEventArgs>(RvtControlledApplication, "FailuresProcessing", value); }
        }
        public event EventHandler<Core.DB.DocumentChangedEventArgs> DocumentChanged
        {
            // Each of the three id collections is wrapped element by element with
            // Utils.Wrap<IElementId> and materialised with ToList, so the lists are filled when
            // the args are built. A change that adds 2 elements, modifies none and deletes 1
            // yields lists of 2, 0 and 1 wrapped ids. The fifth constructor argument is passed as
            // null.
            add { RvtControlledApplication.DocumentChanged += EventBridge.Add<DB.Events.DocumentChangedEventArgs, Core.DB.DocumentChangedEventArgs>(RvtControlledApplication, "DocumentChanged", this, value, e => new Core.DB.DocumentChangedEventArgs(Utils.Wrap<IDocument>(e.GetDocument()), e.GetAddedElementIds().Select(Utils.Wrap<IElementId>).ToList(), e.GetModifiedElementIds().Select(Utils.Wrap<IElementId>).ToList(), e.GetDeletedElementIds().Select(Utils.Wrap<IElementId>).ToList(), null)); }
            remove { RvtControlledApplication.DocumentChanged -= EventBridge.Remove<DB.Events.DocumentChangedEventArgs>(RvtControlledApplication, "DocumentChanged", value); }
        }
    }
}
