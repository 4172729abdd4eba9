/*
 * Extends the base command manager with the names of the commands on top of the undo and redo
 * stacks, each null when that stack cannot be used. It also adds a continuous-command flag that is
 * only stored and read here.
 */
using BriraLin.Framework.UndoRedo;
using BriraLin.RAC.Core.UndoRedo;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.Impl.UndoRedo
{
    /// <summary>
    /// RacCommandManager
    /// </summary>
    public class RacCommandManager : BaseCommandManager, IRacCommandManager
    {

        /// <summary>
        /// Backing field for StartContinuousCommand, which is false until a caller sets it.
        /// </summary>
        private bool mt = false;

        #region public properties

        /// <summary>
        /// Returns null when there is nothing to undo, so callers must handle null.
        /// </summary>
        public override string NextUndoCommandName
        {
            // NoInlining stops the JIT from inlining this accessor; the other accessors carry the
            // same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (CanUndo == false)
                {
                    return null;
                }
                // CanUndo is checked first, so Peek is reached only when an undo is possible. A
                // null top entry also yields null.
                ICommand racCmd = UndoStack.Peek();
                if (racCmd == null)
                {
                    return null;
                }
                return racCmd.CommandName;
            }
        }

        /// <summary>
        /// Mirrors NextUndoCommandName on the redo stack: null if redo is impossible.
        /// </summary>
        public override string NextRedoCommandName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (CanRedo == false)
                {
                    return null;
                }
                // As with undo, a null entry on top of the redo stack gives null instead of a
                // name.
                ICommand racCmd = RedoStack.Peek();
                if (racCmd == null)
                {
                    return null;
                }
                return racCmd.CommandName;
            }
        }

        /// <summary>
        /// The getter and setter only read and write mt, and nothing in this class changes the
        /// stacks based on it.
        /// </summary>
        public bool StartContinuousCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mt = value;
            }
        }

        #endregion


    }
}
