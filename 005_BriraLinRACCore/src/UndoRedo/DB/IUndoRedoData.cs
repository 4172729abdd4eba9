/*
 * An undo-redo record carries a counter and the kind of change it stands for.
 */
namespace BriraLin.RAC.Core.UndoRedo.DB
{
    public interface IUndoRedoData
    {
        int Counter { get; set; }

        UndoRedoType Type { get; set; }
    }
}
