/*
 * Declares what the host offers an add-in: journal comments, library path access, shared parameter
 * files, version and add-in folder queries, and a large set of events. Unlike IApplication it has
 * no document opening or creation methods and is not IDisposable. Most events come in name pairs
 * for before and after one action, such as DocumentSaving and DocumentSaved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.UI;

namespace BriraLin.RvtWrapper.Core.ApplicationServices
{
	public interface IControlledApplication
	{
		/// <summary>
		/// MarshalAs U1 makes timeStamp travel as a single byte if this signature crosses into
		/// unmanaged code.
		/// </summary>
		void WriteJournalComment(string comment, [MarshalAs(UnmanagedType.U1)] bool timeStamp);

		IDictionary<string, string> GetLibraryPaths();

		/// <summary>
		/// Takes the same dictionary shape that GetLibraryPaths returns, so paths can be read,
		/// changed and written back.
		/// </summary>
		void SetLibraryPaths(IDictionary<string, string> paths);

		IDefinitionFile OpenSharedParameterFile();

		IAddInId ActiveAddInId
		{
			get;
		}

		string SharedParametersFilename
		{
			get;
			set;
		}

		ProductType Product
		{
			get;
		}

		LanguageType Language
		{
			get;
		}

		bool IsQuiescent
		{
			get;
		}

		string VersionBuild
		{
			get;
		}

		string VersionNumber
		{
			get;
		}

		string VersionName
		{
			get;
		}

		ICreationApplication Create
		{
			get;
		}

		string AllUsersAddinsLocation
		{
			get;
		}

		string CurrentUserAddinsLocation
		{
			get;
		}

		string RecordingJournalFilename
		{
			get;
		}

		bool IsLateAddinLoading
		{
			get;
		}

		/// <summary>
		/// A handler added with += stays referenced by the event source until it is removed with
		/// -=, so subscribers should detach when they are done.
		/// </summary>
		event EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized;

		event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		event EventHandler<DocumentSynchronizedWithCentralEventArgs> DocumentSynchronizedWithCentral;

		event EventHandler<DocumentSynchronizingWithCentralEventArgs> DocumentSynchronizingWithCentral;

		event EventHandler<DocumentOpenedEventArgs> DocumentOpened;

		event EventHandler<DocumentOpeningEventArgs> DocumentOpening;

		event EventHandler<FileExportedEventArgs> FileExported;

		event EventHandler<FileExportingEventArgs> FileExporting;

		event EventHandler<FileImportedEventArgs> FileImported;

		event EventHandler<FileImportingEventArgs> FileImporting;

		event EventHandler<DocumentCreatedEventArgs> DocumentCreated;

		event EventHandler<DocumentCreatingEventArgs> DocumentCreating;

		event EventHandler<DocumentClosedEventArgs> DocumentClosed;

		event EventHandler<DocumentClosingEventArgs> DocumentClosing;

		event EventHandler<ViewPrintedEventArgs> ViewPrinted;

		event EventHandler<ViewPrintingEventArgs> ViewPrinting;

		event EventHandler<DocumentPrintedEventArgs> DocumentPrinted;

		event EventHandler<DocumentPrintingEventArgs> DocumentPrinting;

		event EventHandler<DocumentSavedAsEventArgs> DocumentSavedAs;

		event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;

		event EventHandler<DocumentSavedEventArgs> DocumentSaved;

		event EventHandler<DocumentSavingEventArgs> DocumentSaving;

		event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;

		event EventHandler<DocumentChangedEventArgs> DocumentChanged;
	}
}
