/*
 * Reverts or reapplies a change to one of an instance's profession properties, and Undo and Redo
 * differ only in the value they write. Each finds the instance by the recorded id and stops if
 * there is none. It then fetches the instance property map and the property matching the recorded
 * property type. Finally it hands that property's code, with OldValue or NewValue, to the Revit
 * model manager. If no property matches, nothing is set.
 */
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using PvLogiciels.dotNetProtector.Runtime.Attributes;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [ExecutorExport(typeof(IUndoRedoExecutor), UndoRedoType.ModifyInstanceProfessionProperty)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SecureClass]
    public class ModifyInstanceProfessionPropertyExecutor : BaseUndoRedoExecutor, IUndoRedoExecutor
    {
        #region public methods

        public void Undo(IUndoRedoData data)
        {
            ModifyInstanceProfessionPropertyData modifyInstProfPrty = data as ModifyInstanceProfessionPropertyData;

            var instance = ModelComponentManager.GetComponentInstance(modifyInstProfPrty.RvtIdOrGuid);

            if (instance == null)
            {
                return;
            }

            // Looked up by the same id as the instance; a result that is not an InstancePropertyMap is
            // passed on as null.
            object propertyMap = PropertyManager.GetInstancePropertyMap(modifyInstProfPrty.RvtIdOrGuid, true);

            // ProfessionPropertyType is the code captured by UndoRedoDataManager, or an empty
            // string when the change carried none.
            var prffProprty = PropertyManager.GetProperty(instance, modifyInstProfPrty.ProfessionPropertyType);
            if (prffProprty != null)
            {
                // The recorded ViewMode is negated before it is passed on, and the last argument
                // is always false.
                RevitModelManager.SetInstanceProfessionProperty(propertyMap as InstancePropertyMap, prffProprty.Code, modifyInstProfPrty.OldValue, !modifyInstProfPrty.ViewMode, false);
            }
        }

        public void Redo(IUndoRedoData data)
        {
            ModifyInstanceProfessionPropertyData modifyInstProfPrty = data as ModifyInstanceProfessionPropertyData;

            var instance = ModelComponentManager.GetComponentInstance(modifyInstProfPrty.RvtIdOrGuid);

            if (instance == null)
            {
                return;
            }

            object propertyMap = PropertyManager.GetInstancePropertyMap(modifyInstProfPrty.RvtIdOrGuid, true);

            var prffProprty = PropertyManager.GetProperty(instance, modifyInstProfPrty.ProfessionPropertyType);
            if (prffProprty != null)
            {
                RevitModelManager.SetInstanceProfessionProperty(propertyMap as InstancePropertyMap, prffProprty.Code, modifyInstProfPrty.NewValue, !modifyInstProfPrty.ViewMode, false);
            }

        }

        #endregion
    }
}
