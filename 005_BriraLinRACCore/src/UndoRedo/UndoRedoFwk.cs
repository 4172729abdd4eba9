/*
 * Extends the framework's command manager with a continuous-command switch, and declares a manager
 * that hands out undo-redo records and resets them.
 */
using System.Collections.Generic;
using BriraLin.Framework.UndoRedo;

namespace BriraLin.RAC.Core.UndoRedo
{
    public interface IRacCommandManager:ICommandManager
    {
        bool StartContinuousCommand { get; set; }

    }

    public interface IUndoRedoDataManager
    {
        IList<DB.IUndoRedoData> GetUndoRedoData();

        void Reset();
    }
}
