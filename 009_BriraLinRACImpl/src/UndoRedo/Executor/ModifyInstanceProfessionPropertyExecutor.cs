using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using PvLogiciels.dotNetProtector.Runtime.Attributes;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    /// <summary>
    /// Reverses or replays a discipline property edit on an instance; the export ties it to
    /// ModifyInstanceProfessionProperty entries.
    /// </summary>
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.ModifyInstanceProfessionProperty)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SecureClass]
    public class ModifyInstanceProfessionPropertyExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        #region public methods

        public void Undo(IUndoRedoData data)
        {
#if ANOTHER_PRODUCT // another product's undo records and stores (ModifyInstanceProfessionPropertyData, DataSourceManager, ProfessionData)
            ModifyInstanceProfessionPropertyData modifyInstProfPrty = data as ModifyInstanceProfessionPropertyData;

            var instance = ModelComponentManager.GetModelInstanceById(modifyInstProfPrty.RvtIdOrGuid);

            // An instance no longer in the store makes undo a no-op.
            if (instance == null)
            {
                return;
            }

            // Looked up by the same id as the instance; a result that is not ProfessionData is
            // passed on as null.
            object obj = RevitModelManager.DataSourceManager.GetProfessionDatasById(modifyInstProfPrty.RvtIdOrGuid);

            var prffProprty = PropertyManager.GetProfessionPropertyInfo(instance, modifyInstProfPrty.ProfessionPropertyType);
            if (prffProprty != null)
            {
                // Writes the old value back; the stored view mode is passed inverted and the last
                // argument is always false.
                RevitModelManager.SetInstanceProfessionProperty(obj as ProfessionData, prffProprty.PropertyName, modifyInstProfPrty.OldValue, !modifyInstProfPrty.ViewMode, false);
            }
#else
            // The event args hold the other value: set it and keep the one replaced, so undo and redo swap them.
            var eventArgs = data as ProfessionPropertyModifiedEventArgs;
            var instance = ModelComponentManager.GetComponentInstance(eventArgs.Id);
            var oldInsProperty = PropertyManager.GetProperty(instance, eventArgs.Code, false) as ProfessionProperty;
            if (eventArgs.OldProperty == null)
                PropertyManager.GetInstancePropertyMap(eventArgs.Id, true).RemoveProfessionProperty(eventArgs.Code);
            else
                PropertyManager.ModifyInstanceProperty(eventArgs.Id, eventArgs.OldProperty, true);
            eventArgs.OldProperty = oldInsProperty;
#endif
        }

        public void Redo(IUndoRedoData data)
        {
#if ANOTHER_PRODUCT // another product's undo records and stores (ModifyInstanceProfessionPropertyData, DataSourceManager, ProfessionData)
            ModifyInstanceProfessionPropertyData modifyInstProfPrty = data as ModifyInstanceProfessionPropertyData;

            var instance = ModelComponentManager.GetModelInstanceById(modifyInstProfPrty.RvtIdOrGuid);

            if (instance == null)
            {
                return;
            }

            object obj = RevitModelManager.DataSourceManager.GetProfessionDatasById(modifyInstProfPrty.RvtIdOrGuid);

            var prffProprty = PropertyManager.GetProfessionPropertyInfo(instance, modifyInstProfPrty.ProfessionPropertyType);
            if (prffProprty != null)
            {
                // Writes the new value; arguments mirror Undo except for the value.
                RevitModelManager.SetInstanceProfessionProperty(obj as ProfessionData, prffProprty.PropertyName, modifyInstProfPrty.NewValue, !modifyInstProfPrty.ViewMode, false);
            }

#else
            // The event args hold the other value: set it and keep the one replaced, so undo and redo swap them.
            var eventArgs = data as ProfessionPropertyModifiedEventArgs;
            var instance = ModelComponentManager.GetComponentInstance(eventArgs.Id);
            var oldInsProperty = PropertyManager.GetProperty(instance, eventArgs.Code, false) as ProfessionProperty;
            if (eventArgs.OldProperty == null)
                PropertyManager.GetInstancePropertyMap(eventArgs.Id, true).RemoveProfessionProperty(eventArgs.Code);
            else
                PropertyManager.ModifyInstanceProperty(eventArgs.Id, eventArgs.OldProperty, true);
            eventArgs.OldProperty = oldInsProperty;
#endif
        }

        #endregion
    }
}
