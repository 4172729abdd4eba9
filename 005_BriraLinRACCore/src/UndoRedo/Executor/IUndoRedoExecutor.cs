/*
 * Reverses (Undo) or reapplies (Redo) the change one undo-redo record describes.
 */
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.UndoRedo.Executor
{
    public interface IUndoRedoExecutor
    {
        void Undo(IUndoRedoData undoRedoData);

        void Redo(IUndoRedoData undoRedoData);
    }
}
