/*
 * Undoes and redoes a change to a profession property of a component define by swapping. Undo and
 * Redo both run the same step, which puts the property stored in the event data back on the define
 * and stores the one it replaced, so each call reverses the last.
 */
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.DefineProfessionPropertyModified)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class ModifyDefineProfessionPropertyExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        private void Execute(IUndoRedoData undoRedoData)
        {
            ProfessionPropertyModifiedEventArgs eventArgs = undoRedoData as ProfessionPropertyModifiedEventArgs;
            var componentDefine = ModelComponentManager.GetComponentDefine(eventArgs.Id);
            // The current property is read before the change so it can be stored for the next
            // swap. Example: value A was changed to B, so OldProperty holds A; Undo applies A and
            // stores B, then Redo applies B and stores A. A null OldProperty removes the
            // property's code instead.
            var oldDefProperty = PropertyManager.GetProperty(componentDefine, eventArgs.Code);
            if (eventArgs.OldProperty == null)
            {
                PropertyManager.GetDefinePropertyMap(eventArgs.Id, true).RemoveProfessionProperty(eventArgs.Code);
            }
            else
            {
                PropertyManager.ModifyDefineProperty(eventArgs.Id, eventArgs.OldProperty, true);
            }
            eventArgs.OldProperty = oldDefProperty;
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
