/*
 * Keeps undo and redo stacks of commands. Do pushes onto the undo stack and clears redo, UnDo
 * moves the top command to the redo stack, and ReDo moves it back; subclasses supply the next
 * command names.
 */
using System.Collections.Generic;

namespace BriraLin.Framework.UndoRedo
{
  public abstract class BaseCommandManager : ICommandManager
  {
    #region Constructors

    protected BaseCommandManager()
    {
    }

    #endregion

    #region Methods

    public void Do(ICommand command)
    {
      // The command is pushed before it runs, so if command.Do throws it stays on the undo stack
      // and the redo stack is left uncleared.
      UndoStack.Push(command);

      command.Do();

      if (RedoStack.Count == 0)
        return;

      RedoStack.Clear();
    }

    public bool UnDo()
    {
      if (UndoStack.Count == 0)
        return false;

      ICommand command = UndoStack.Pop();

      command.UnDo();

      RedoStack.Push(command);

      return (true);
    }

    public bool ReDo()
    {
      if (RedoStack.Count == 0)
        return false;

      ICommand command = RedoStack.Pop();

      // ReDo is called here rather than Do, so each command implements replay separately.
      command.ReDo();

      UndoStack.Push(command);

      return (true);
    }

    public void Reset()
    {
      RedoStack.Clear();
      UndoStack.Clear();
    }

    #endregion

    #region Properties

    public bool CanUndo
    {
      get { return (UndoStack.Count != 0); }
    }

    public bool CanRedo
    {
      get { return (RedoStack.Count != 0); }
    }

    public abstract string NextUndoCommandName { get; }

    public abstract string NextRedoCommandName { get; }

    #endregion

    #region Fields

    protected readonly Stack<ICommand> RedoStack = new Stack<ICommand>();
    protected readonly Stack<ICommand> UndoStack = new Stack<ICommand>();

    #endregion
  }
}
