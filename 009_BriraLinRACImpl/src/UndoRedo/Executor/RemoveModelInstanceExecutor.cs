/*
 * Exports an undo/redo executor with the RemoveModelInstance key, so a factory keyed by
 * UndoRedoType resolves it for removal records; NonShared creation gives each import its own
 * instance.
 */
using BriraLin.RAC.Core.UndoRedo.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.UndoRedo;
using BriraLin.RAC.Core.UndoRedo.Executor;
namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    /// <summary>
    /// 撤销/重做删除模型实例
    /// </summary>
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.RemoveModelInstance)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class RemoveModelInstanceExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        public void Undo(IUndoRedoData c) { }

        public void Redo(IUndoRedoData c) { }
    }
}
