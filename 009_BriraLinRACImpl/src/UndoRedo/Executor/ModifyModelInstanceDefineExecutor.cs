/*
 * Undoes and redoes a change of an instance's component define by swapping it with the define
 * stored in the event data. Undo and Redo run the same step, so each call reverses the one before.
 */
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.ModifyModelInstanceDefine)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class ModifyModelInstanceDefineExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        private void Execute(IUndoRedoData undoRedoData)
        {
            ModelInstanceDefModifyEventArgs eventArgs = undoRedoData as ModelInstanceDefModifyEventArgs;
            // The current define is kept before the change, then stored as a ModelDefine for the
            // next swap.
            var of = eventArgs.ComponentInstance.ComponentDef;
            ModelComponentManager.ModifyModelInstanceDefine(eventArgs.ComponentInstance, eventArgs.OldComponentDef);
            eventArgs.OldComponentDef = (ModelDefine)of;
        }

        public void Undo(IUndoRedoData undoRedoData)
        {
            Execute(undoRedoData);
        }

        public void Redo(IUndoRedoData undoRedoData)
        {
            Execute(undoRedoData);
        }
    }
}
