/*
 * Event-argument types for the host's user-interface events. Each subclass passes to the base
 * constructor whether its event can be cancelled, and that choice is fixed for the instance.
 * Cancel throws on the events that cannot be cancelled, so a handler should check Cancellable
 * before calling it. What handlers set (the cancelled flag, RaiseWithoutDelay, Result, CanExecute)
 * stays on the instance, where any code holding the same object can read it after the handlers
 * have run.
 */
using System;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.Core.UI
{
	/// <summary>
	/// Arguments of the user-interface events. Cancellable ones can be cancelled by a handler.
	/// </summary>
	public class RevitUIEventArgs : EventArgs
	{
		/// <summary>
		/// Starts false and only Cancel sets it. Nothing clears it, so one handler's cancel holds
		/// for every later reader.
		/// </summary>
		private bool cancelled;

		public RevitUIEventArgs(bool cancellable)
		{
			Cancellable = cancellable;
		}

		public bool Cancellable { get; private set; }

		public bool IsCancelled()
		{
			return cancelled;
		}

		/// <summary>
		/// Calling it more than once on a cancellable event does no harm; the flag simply stays
		/// true.
		/// </summary>
		public void Cancel()
		{
			// Throws InvalidOperationException instead of ignoring the call, so cancelling a
			// non-cancellable event fails loudly.
			if (!Cancellable)
				throw new InvalidOperationException("The event is not cancellable.");
			cancelled = true;
		}
	}

	/// <summary>
	/// Raised while the host is idle; a handler that asks for it is called again without delay.
	/// </summary>
	public class IdlingEventArgs : RevitUIEventArgs
	{
		/// <summary>
		/// Idling cannot be cancelled; the only thing a handler can ask for is the next call
		/// without delay.
		/// </summary>
		public IdlingEventArgs() : base(false) { }

		public bool RaiseWithoutDelay { get; private set; }

		/// <summary>
		/// One-way: nothing resets the flag, so one handler's request holds for the whole instance.
		/// </summary>
		public void SetRaiseWithoutDelay()
		{
			RaiseWithoutDelay = true;
		}
	}

	public class ApplicationClosingEventArgs : RevitUIEventArgs
	{
		/// <summary>
		/// The only event here with no data of its own, and it can be cancelled.
		/// </summary>
		public ApplicationClosingEventArgs() : base(true) { }
	}

	/// <summary>
	/// A handler may answer the dialog in the user's place with OverrideResult.
	/// </summary>
	public class DialogBoxShowingEventArgs : RevitUIEventArgs
	{
		public DialogBoxShowingEventArgs(string dialogId) : base(false)
		{
			DialogId = dialogId;
			// -1 marks a dialog no handler has answered; any code passed to OverrideResult
			// replaces it.
			Result = -1;
		}

		public string DialogId { get; private set; }
		public int Result { get; private set; }

		/// <summary>
		/// Always returns true. A later call overwrites an earlier one, so the last handler to
		/// answer decides Result.
		/// </summary>
		public bool OverrideResult(int resultCode)
		{
			Result = resultCode;
			return true;
		}
	}

	public class DisplayingOptionsDialogEventArgs : RevitUIEventArgs
	{
		public DisplayingOptionsDialogEventArgs() : base(false) { }
	}

	public class ViewActivatedEventArgs : RevitUIEventArgs
	{
		/// <summary>
		/// Raised after the switch, so it cannot be cancelled, unlike ViewActivatingEventArgs.
		/// </summary>
		public ViewActivatedEventArgs(IDocument document, IView previousActiveView, IView currentActiveView) : base(false)
		{
			Document = document;
			PreviousActiveView = previousActiveView;
			CurrentActiveView = currentActiveView;
		}

		public IDocument Document { get; private set; }
		public IView PreviousActiveView { get; private set; }
		public IView CurrentActiveView { get; private set; }
	}

	public class ViewActivatingEventArgs : RevitUIEventArgs
	{
		/// <summary>
		/// Raised before the switch and cancellable, so a handler can keep CurrentActiveView
		/// active.
		/// </summary>
		public ViewActivatingEventArgs(IDocument document, IView currentActiveView, IView newActiveView) : base(true)
		{
			Document = document;
			CurrentActiveView = currentActiveView;
			NewActiveView = newActiveView;
		}

		public IDocument Document { get; private set; }
		public IView CurrentActiveView { get; private set; }
		public IView NewActiveView { get; private set; }
	}

	/// <summary>
	/// A handler of a command binding answers whether the command can run now.
	/// </summary>
	public class CanExecuteEventArgs : RevitUIEventArgs
	{
		public CanExecuteEventArgs(IDocument activeDocument, IRevitCommandId commandId) : base(false)
		{
			ActiveDocument = activeDocument;
			CommandId = commandId;
		}

		public IDocument ActiveDocument { get; private set; }
		public IRevitCommandId CommandId { get; private set; }
		/// <summary>
		/// The only settable answer among these arguments. It starts false, so the command counts
		/// as unavailable unless a handler sets it to true.
		/// </summary>
		public bool CanExecute { get; set; }
	}

	public class ExecutedEventArgs : RevitUIEventArgs
	{
		/// <summary>
		/// Raised when the command runs and not cancellable; cancelling is possible only in
		/// BeforeExecutedEventArgs.
		/// </summary>
		public ExecutedEventArgs(IDocument activeDocument, IRevitCommandId commandId) : base(false)
		{
			ActiveDocument = activeDocument;
			CommandId = commandId;
		}

		public IDocument ActiveDocument { get; private set; }
		public IRevitCommandId CommandId { get; private set; }
	}

	public class BeforeExecutedEventArgs : RevitUIEventArgs
	{
		/// <summary>
		/// Cancellable, unlike ExecutedEventArgs, so a handler can stop the command before it runs.
		/// </summary>
		public BeforeExecutedEventArgs(IDocument activeDocument, IRevitCommandId commandId) : base(true)
		{
			ActiveDocument = activeDocument;
			CommandId = commandId;
		}

		public IDocument ActiveDocument { get; private set; }
		public IRevitCommandId CommandId { get; private set; }
	}
}
