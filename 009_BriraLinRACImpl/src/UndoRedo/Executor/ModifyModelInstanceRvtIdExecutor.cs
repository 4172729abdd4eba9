using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using PvLogiciels.dotNetProtector.Runtime.Attributes;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.ModifyModelInstanceRvtId)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SecureClass]
    public class ModifyModelInstanceRvtIdExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        /// <summary>
        /// Restores or reapplies an element-id change; the model regenerates even when the instance
        /// is not found.
        /// </summary>
        public void Undo(IUndoRedoData data)
        {
#if ANOTHER_PRODUCT // another product's undo records and stores (ModifyModelInstanceRvtIdData, GetModelInstanceById, ResetModelInstanceId, Regenerate(bool))
            ModifyModelInstanceRvtIdData modifyInstRvtIdData = data as ModifyModelInstanceRvtIdData;

            var instance = ModelComponentManager.GetModelInstanceById(modifyInstRvtIdData.RvtIdOrGuid);

            if (instance != null)
            {
                // The store is re-keyed before the instance's own Id is overwritten with the same
                // number as text, e.g. -1 becomes "-1".
                ModelComponentManager.ResetModelInstanceId(instance, modifyInstRvtIdData.OldRvtId);
                instance.Id = modifyInstRvtIdData.OldRvtId.ToString();
            }

            RevitModelManager.Regenerate(true);
#else
            // The event args hold the other id: set it and keep the one replaced, so undo and redo swap them.
            var eventArgs = data as ModelInstanceRvtIdModifyEventArgs;
            var current = eventArgs.ComponentInstance.RvtId;
            ModelComponentManager.ModifyModelInstanceRvtId(eventArgs.ComponentInstance, eventArgs.OldRvtId);
            eventArgs.OldRvtId = current;
            RevitModelManager.Document.Regenerate();
#endif
        }

        public void Redo(IUndoRedoData data)
        {
#if ANOTHER_PRODUCT // another product's undo records and stores (ModifyModelInstanceRvtIdData, GetModelInstanceById, ResetModelInstanceId, Regenerate(bool))
            ModifyModelInstanceRvtIdData modifyInstRvtIdData = data as ModifyModelInstanceRvtIdData;

            var model = ModelComponentManager.GetModelInstanceById(modifyInstRvtIdData.RvtIdOrGuid);

            if (model != null)
            {
                // Lookup uses the entry's recorded id; if an earlier undo changed the instance Id,
                // this lookup can miss and only the regenerate runs.
                ModelComponentManager.ResetModelInstanceId(model, modifyInstRvtIdData.NewRvtId);
                model.Id = modifyInstRvtIdData.NewRvtId.ToString();
            }

            RevitModelManager.Regenerate(true);
#else
            // The event args hold the other id: set it and keep the one replaced, so undo and redo swap them.
            var eventArgs = data as ModelInstanceRvtIdModifyEventArgs;
            var current = eventArgs.ComponentInstance.RvtId;
            ModelComponentManager.ModifyModelInstanceRvtId(eventArgs.ComponentInstance, eventArgs.OldRvtId);
            eventArgs.OldRvtId = current;
            RevitModelManager.Document.Regenerate();
#endif
        }
    }
}
