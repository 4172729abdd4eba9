/*
 * Event-argument classes for application and document events, all derived from one base class. The
 * base records whether the event is cancellable and whether a handler has cancelled it. The
 * closing, printing, saving, synchronizing, exporting, importing, opening and creating pre-events
 * pass true to the base, and their post-events pass false, so Cancel succeeds only on the
 * pre-events. Document events carry the IDocument, while the opening, creating and closed events
 * carry a path, a template string or a numeric id instead. The changed and failures-processing
 * arguments carry per-transaction data, and the failures arguments also let a handler choose the
 * processing result.
 */
using System;
using System.Collections.Generic;

namespace BriraLin.RvtWrapper.Core.DB
{
	/// <summary>
	/// Base of the arguments of the application and document events. A cancellable (pre-)event
	/// can be cancelled by a handler; a cancelled event stays cancelled.
	/// </summary>
	public class RevitAPIEventArgs : EventArgs
	{
		/// <summary>
		/// Set only by Cancel and never cleared, so after one handler cancels, IsCancelled stays
		/// true for every later handler that shares this instance.
		/// </summary>
		private bool cancelled;

		/// <summary>
		/// Cancellable is fixed at construction and has no public setter, so a handler cannot make
		/// a post-event cancellable.
		/// </summary>
		public RevitAPIEventArgs(bool cancellable)
		{
			Cancellable = cancellable;
		}

		public bool Cancellable { get; private set; }

		public bool IsCancelled()
		{
			return cancelled;
		}

		/// <summary>
		/// Throws when the event cannot be cancelled, as a post-event cannot be undone.
		/// </summary>
		public void Cancel()
		{
			// Checked before the flag is set, so a non-cancellable event is never marked
			// cancelled; for example, Cancel on DocumentSavedEventArgs throws and IsCancelled
			// stays false.
			if (!Cancellable)
				throw new InvalidOperationException("The event is not cancellable.");
			// Setting the flag is idempotent: a second Cancel on a cancellable event just sets it
			// to true again.
			cancelled = true;
		}
	}

	/// <summary>
	/// Arguments of an event about one document; Document is null where the event has none yet
	/// (a document that is still being opened or created).
	/// </summary>
	public class RevitAPIDocumentEventArgs : RevitAPIEventArgs
	{
		/// <summary>
		/// The document is stored as given, with no null check, and cannot be replaced afterwards.
		/// </summary>
		public RevitAPIDocumentEventArgs(IDocument document, bool cancellable)
			: base(cancellable)
		{
			Document = document;
		}

		public IDocument Document { get; private set; }
	}

	/// <summary>
	/// A cancellable pre-event; its counterpart, DocumentClosedEventArgs, carries only a numeric
	/// id.
	/// </summary>
	public class DocumentClosingEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentClosingEventArgs(IDocument document) : base(document, true) { }
	}

	/// <summary>
	/// A cancellable pre-event; DocumentPrintedEventArgs is the non-cancellable event that follows
	/// it.
	/// </summary>
	public class DocumentPrintingEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentPrintingEventArgs(IDocument document) : base(document, true) { }
	}

	/// <summary>
	/// A cancellable pre-event; DocumentSavedEventArgs passes false instead.
	/// </summary>
	public class DocumentSavingEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentSavingEventArgs(IDocument document) : base(document, true) { }
	}

	/// <summary>
	/// A cancellable pre-event; DocumentSavedAsEventArgs passes false instead.
	/// </summary>
	public class DocumentSavingAsEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentSavingAsEventArgs(IDocument document) : base(document, true) { }
	}

	public class DocumentSynchronizingWithCentralEventArgs : RevitAPIDocumentEventArgs
	{
		/// <summary>
		/// A cancellable pre-event; DocumentSynchronizedWithCentralEventArgs passes false instead.
		/// </summary>
		public DocumentSynchronizingWithCentralEventArgs(IDocument document) : base(document, true) { }
	}

	public class FileExportingEventArgs : RevitAPIDocumentEventArgs
	{
		/// <summary>
		/// A cancellable pre-event; FileExportedEventArgs passes false instead.
		/// </summary>
		public FileExportingEventArgs(IDocument document) : base(document, true) { }
	}

	public class FileImportingEventArgs : RevitAPIDocumentEventArgs
	{
		/// <summary>
		/// A cancellable pre-event; FileImportedEventArgs passes false instead.
		/// </summary>
		public FileImportingEventArgs(IDocument document) : base(document, true) { }
	}

	public class ViewPrintingEventArgs : RevitAPIDocumentEventArgs
	{
		/// <summary>
		/// A cancellable pre-event; ViewPrintedEventArgs passes false instead.
		/// </summary>
		public ViewPrintingEventArgs(IDocument document) : base(document, true) { }
	}

	public class DocumentCreatedEventArgs : RevitAPIDocumentEventArgs
	{
		/// <summary>
		/// The post-event of DocumentCreatingEventArgs; it carries the new document rather than the
		/// template and cannot be cancelled.
		/// </summary>
		public DocumentCreatedEventArgs(IDocument document) : base(document, false) { }
	}

	public class DocumentOpenedEventArgs : RevitAPIDocumentEventArgs
	{
		/// <summary>
		/// The post-event of DocumentOpeningEventArgs; it carries the opened document rather than
		/// the path and cannot be cancelled.
		/// </summary>
		public DocumentOpenedEventArgs(IDocument document) : base(document, false) { }
	}

	public class DocumentPrintedEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentPrintedEventArgs(IDocument document) : base(document, false) { }
	}

	public class DocumentSavedEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentSavedEventArgs(IDocument document) : base(document, false) { }
	}

	public class DocumentSavedAsEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentSavedAsEventArgs(IDocument document) : base(document, false) { }
	}

	public class DocumentSynchronizedWithCentralEventArgs : RevitAPIDocumentEventArgs
	{
		public DocumentSynchronizedWithCentralEventArgs(IDocument document) : base(document, false) { }
	}

	public class FileExportedEventArgs : RevitAPIDocumentEventArgs
	{
		public FileExportedEventArgs(IDocument document) : base(document, false) { }
	}

	public class FileImportedEventArgs : RevitAPIDocumentEventArgs
	{
		public FileImportedEventArgs(IDocument document) : base(document, false) { }
	}

	public class ViewPrintedEventArgs : RevitAPIDocumentEventArgs
	{
		public ViewPrintedEventArgs(IDocument document) : base(document, false) { }
	}

	/// <summary>
	/// A cancellable pre-event that derives from the base rather than the document arguments, so it
	/// carries only the path.
	/// </summary>
	public class DocumentOpeningEventArgs : RevitAPIEventArgs
	{
		public DocumentOpeningEventArgs(string pathName) : base(true)
		{
			PathName = pathName;
		}

		public string PathName { get; private set; }
	}

	/// <summary>
	/// A cancellable pre-event that carries only the template string and no IDocument.
	/// </summary>
	public class DocumentCreatingEventArgs : RevitAPIEventArgs
	{
		public DocumentCreatingEventArgs(string template) : base(true)
		{
			Template = template;
		}

		public string Template { get; private set; }
	}

	/// <summary>
	/// DocumentId is the host's number of the closed document, which no longer exists.
	/// </summary>
	public class DocumentClosedEventArgs : RevitAPIEventArgs
	{
		/// <summary>
		/// Not cancellable; it pairs with DocumentClosingEventArgs, which still carries the
		/// IDocument.
		/// </summary>
		public DocumentClosedEventArgs(int documentId) : base(false)
		{
			DocumentId = documentId;
		}

		public int DocumentId { get; private set; }
	}

	public class ApplicationInitializedEventArgs : RevitAPIEventArgs
	{
		/// <summary>
		/// Not cancellable, and it carries no data beyond the base flags.
		/// </summary>
		public ApplicationInitializedEventArgs() : base(false) { }
	}

	/// <summary>
	/// The ids of the elements that a transaction added, changed and deleted.
	/// </summary>
	public class DocumentChangedEventArgs : RevitAPIEventArgs
	{
		/// <summary>
		/// These fields are held as given, and the getters below return these same references
		/// rather than copies.
		/// </summary>
		private readonly IDocument document;
		private readonly ICollection<IElementId> added;
		private readonly ICollection<IElementId> modified;
		private readonly ICollection<IElementId> deleted;
		private readonly IList<string> transactionNames;

		public DocumentChangedEventArgs(IDocument document, ICollection<IElementId> added, ICollection<IElementId> modified, ICollection<IElementId> deleted, IList<string> transactionNames)
			: base(false)
		{
			// The document is not defaulted and may stay null.
			this.document = document;
			// Null id collections become empty lists so that handlers can iterate without null
			// checks; for example, a caller that passes null for deleted gets an empty list back
			// from GetDeletedElementIds.
			this.added = added ?? new List<IElementId>();
			this.modified = modified ?? new List<IElementId>();
			this.deleted = deleted ?? new List<IElementId>();
			this.transactionNames = transactionNames ?? new List<string>();
		}

		public IDocument GetDocument() { return document; }
		public ICollection<IElementId> GetAddedElementIds() { return added; }
		public ICollection<IElementId> GetModifiedElementIds() { return modified; }
		public ICollection<IElementId> GetDeletedElementIds() { return deleted; }
		public IList<string> GetTransactionNames() { return transactionNames; }
	}

	/// <summary>
	/// A handler may set the result with which the failures are processed.
	/// </summary>
	public class FailuresProcessingEventArgs : RevitAPIEventArgs
	{
		private readonly IFailuresAccessor failuresAccessor;
		/// <summary>
		/// Defaults to Continue, so processing continues unless a handler calls
		/// SetProcessingResult; each set overwrites the last, so the final handler to set it wins.
		/// </summary>
		private FailureProcessingResult processingResult = FailureProcessingResult.Continue;

		/// <summary>
		/// Not cancellable: a handler changes the outcome through the processing result rather than
		/// through Cancel.
		/// </summary>
		public FailuresProcessingEventArgs(IFailuresAccessor failuresAccessor) : base(false)
		{
			this.failuresAccessor = failuresAccessor;
		}

		public IFailuresAccessor GetFailuresAccessor() { return failuresAccessor; }
		public FailureProcessingResult GetProcessingResult() { return processingResult; }
		public void SetProcessingResult(FailureProcessingResult result) { processingResult = result; }
	}

	public class ProgressChangedEventArgs : RevitAPIEventArgs
	{
		/// <summary>
		/// Not cancellable; position and upperRange are stored as given, with no check that
		/// position lies within the range.
		/// </summary>
		public ProgressChangedEventArgs(string caption, int position, int upperRange) : base(false)
		{
			Caption = caption;
			Position = position;
			UpperRange = upperRange;
		}

		public string Caption { get; private set; }
		public int Position { get; private set; }
		public int UpperRange { get; private set; }
	}
}
