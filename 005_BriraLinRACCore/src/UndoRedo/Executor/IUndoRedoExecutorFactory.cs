using BriraLin.Framework.Factories;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.UndoRedo.Executor
{
    /// <summary>
    /// Gives the executor that undoes and redoes one kind of change.
    /// </summary>
    public interface IUndoRedoExecutorFactory : IFactoryWithOneKey<IUndoRedoExecutor, UndoRedoType>
    {
    }
}
