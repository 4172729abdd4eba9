/*
 * Reverts or reapplies a change to the Revit element id linked to a model instance, with Undo
 * applying OldRvtId and Redo applying NewRvtId. The component store is re-keyed, the instance's
 * RvtId text is set to match, and the Revit document is regenerated.
 */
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
        public void Undo(IUndoRedoData data)
        {
            ModifyModelInstanceRvtIdData modifyInstRvtIdData = data as ModifyModelInstanceRvtIdData;

            var instance = ModelComponentManager.GetComponentInstance(modifyInstRvtIdData.RvtIdOrGuid);

            if (instance != null)
            {
                // The store is re-keyed before the instance's Revit id is overwritten with the same
                // number as text, e.g. -1 becomes "-1".
                ModelComponentManager.ResetModelInstanceId(instance, modifyInstRvtIdData.OldRvtId);
                instance.RvtId = modifyInstRvtIdData.OldRvtId.ToString();
            }

            // Regeneration runs even when no instance was found for the record.
            RevitModelManager.Document.Regenerate();
        }

        public void Redo(IUndoRedoData data)
        {
            ModifyModelInstanceRvtIdData modifyInstRvtIdData = data as ModifyModelInstanceRvtIdData;

            // For a record of a newly linked element, NewRvtId is that element's id. For a deleted
            // one it is -1, so redo sets the instance id back to -1.
            var model = ModelComponentManager.GetComponentInstance(modifyInstRvtIdData.RvtIdOrGuid);

            if (model != null)
            {
                ModelComponentManager.ResetModelInstanceId(model, modifyInstRvtIdData.NewRvtId);
                model.RvtId = modifyInstRvtIdData.NewRvtId.ToString();
            }

            RevitModelManager.Document.Regenerate();
        }
    }
}
