/*
 * Reverts or reapplies a change to a model instance's Location, chosen for UndoRedoType.Modify
 * records, with a new executor made per request. Both methods find the instance by the recorded id
 * and write back OldValue on undo or NewValue on redo. If no instance has that id, nothing
 * changes.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using BriraLin.RAC.Impl.UndoRedo.Executor;
using PvLogiciels.dotNetProtector.Runtime.Attributes;
using System.ComponentModel.Composition;

namespace Type3Executors
{
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.Modify)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SecureClass]
    internal class Type3UndoRedoExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        public void Undo(IUndoRedoData data)
        {
            // The record must be a ModifyModelInstanceData, because any other type becomes null
            // here and the next line reads from it.
            ModifyModelInstanceData modifyInstData = data as ModifyModelInstanceData;

            var instance = ModelComponentManager.GetModelInstanceById(modifyInstData.RvtIdOrGuid);

            if (instance != null)
            {
                instance.Location = modifyInstData.OldValue;
            }
        }

        public void Redo(IUndoRedoData data)
        {
            ModifyModelInstanceData modifyInstData = data as ModifyModelInstanceData;

            var instance = ModelComponentManager.GetModelInstanceById(modifyInstData.RvtIdOrGuid);

            if (instance != null)
            {
                instance.Location = modifyInstData.NewValue;
            }
        }

    }
}
