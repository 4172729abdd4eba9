/*
 * Builds the list of undo/redo records by listening to the component and property managers. The
 * constructor subscribes handlers to their events. Each handled event becomes a data record whose
 * type matches one of the executors, and the record is stamped with a running counter and
 * appended. GetUndoRedoData hands out that list, and Reset empties it and restarts the counter.
 */
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo;
using BriraLin.RAC.Core.UndoRedo.DB;
using PvLogiciels.dotNetProtector.Runtime.Attributes;
using System.Collections.Generic;

namespace BriraLin.RAC.Impl.UndoRedo
{
    [SecureClass]
    public class UndoRedoDataManager : IUndoRedoDataManager
    {
        #region member fields

        /// <summary>
        /// StartId
        /// </summary>
        private int StartId = 0;

        /// <summary>
        /// Records are kept in the order their events arrived. GetUndoRedoData returns this same
        /// list object, so callers see later additions and any Reset.
        /// </summary>
        private readonly IList<IUndoRedoData> _undoRedoData;

        #endregion

        #region constructor

        /// <summary>
        /// Both managers must be non-null, since their events are subscribed here. Records appear
        /// only for events raised after construction.
        /// </summary>
        public UndoRedoDataManager(IModelComponentManager modelComponentManager, IPropertyManager propertyManager)
        {
            this._undoRedoData = new List<IUndoRedoData>();

            //Register relative events.
            modelComponentManager.ComponentInstanceAdded += ModelInstancesManagerInstanceInserted;
            // The insert, id and definition events all come from the component manager itself.
            modelComponentManager.ModelInstanceRvtIdModified += new System.EventHandler<BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs.ModelInstanceRvtIdModifyEventArgs>(Manager_ModelInstanceRvtIdModifyed);
            modelComponentManager.ModelInstanceDefModified += new System.EventHandler<BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs.ModelInstanceDefModifyEventArgs>(Manager_ModelInstanceDefModifyed);
            propertyManager.ProfessionPropertyModified += new System.EventHandler<BriraLin.RAC.Core.Core.Property.ProfessionPropertyModifiedEventArgs>(propertyManager_ProfessionPropertyModified);

        }

        #endregion

        #region private methods

        private void AddUndoRedoData(IUndoRedoData undoRedoData)
        {
            // Counter takes the current StartId before it is increased, so records are numbered 0,
            // 1, 2 and so on in arrival order until Reset.
            undoRedoData.Counter = StartId;
            StartId++;
            _undoRedoData.Add(undoRedoData);
        }

        #region EventHandler
        ///************************************************************
        /// <summary>
        /// Handle the insert event of ModelInstancesManager
        /// </summary>
        ///************************************************************
        private void ModelInstancesManagerInstanceInserted(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
            // Only the instance id is kept, and the other fields are empty with RevitType set to
            // UNKNOW. An undo can therefore find and remove the instance by id, but a redo has no
            // category to rebuild it from.
            AddModelInstanceData data = new AddModelInstanceData();

            data.RevitType = RevitModelInstanceType.UNKNOW;
            data.RvtIdOrGuid = e.ComponentInstance.Id;
            data.CategoryName = System.String.Empty;
            data.ParentProfession = System.String.Empty;
            data.ParentSpeciality = System.String.Empty;
            data.ParentSpace = System.String.Empty;
            data.ParentDiscipline = System.String.Empty;
            data.ParentModule = System.String.Empty;

            this.AddUndoRedoData(data);
        }

        ///************************************************************
        /// <summary>
        /// Handle the Modify event of ModelInstancesManager
        /// </summary>
        ///************************************************************
        void ModelInstancesManagerInstanceModifyed(object sender, ComponentInstanceEventArgs<ModelInstance> e)
        {
        }

        /// <summary>
        /// An instance that had no element before marks a newly added item; otherwise the item is
        /// treated as deleted.
        /// </summary>
        void Manager_ModelInstanceRvtIdModifyed(object sender, ModelInstanceRvtIdModifyEventArgs e)
        {
            //new added item.
            if (e.OldRvtId == null)
            {
                ModifyModelInstanceRvtIdData data = new ModifyModelInstanceRvtIdData();

                data.RevitType = RevitModelInstanceType.UNKNOW;
                data.RvtIdOrGuid = e.ComponentInstance.Id;
                data.CategoryName = System.String.Empty;
                data.ParentProfession = System.String.Empty;
                data.ParentSpeciality = System.String.Empty;
                data.ParentSpace = System.String.Empty;
                data.ParentDiscipline = System.String.Empty;
                data.ParentModule = System.String.Empty;

                // -1 is stored for the missing old id, so undoing this record re-keys the instance
                // to -1 and redoing it restores the new element id.
                data.OldRvtId = -1;
                data.NewRvtId = e.NewElementId;

                this.AddUndoRedoData(data);
            }
            //deleted item.
            else
            {
                ModifyModelInstanceRvtIdData data = new ModifyModelInstanceRvtIdData();

                data.RevitType = RevitModelInstanceType.UNKNOW;
                data.RvtIdOrGuid = e.ComponentInstance.Id;
                data.CategoryName = System.String.Empty;
                data.ParentProfession = System.String.Empty;
                data.ParentSpeciality = System.String.Empty;
                data.ParentSpace = System.String.Empty;
                data.ParentDiscipline = System.String.Empty;
                data.ParentModule = System.String.Empty;

                // This is the mirror case: the old element id is kept for undo and -1 is stored as
                // the new id, so redo sets the instance id back to -1.
                data.OldRvtId = e.OldElementId;
                data.NewRvtId = -1;

                this.AddUndoRedoData(data);
            }

        }

        void Manager_ModelInstanceDefModifyed(object sender, ModelInstanceDefModifyEventArgs e)
        {

        }

        void propertyManager_ProfessionPropertyModified(object sender, ProfessionPropertyModifiedEventArgs e)
        {
            // Every profession property change adds its own record, with no merging of repeated
            // changes to the same property.
            ModifyInstanceProfessionPropertyData data = new ModifyInstanceProfessionPropertyData();
            data.RvtIdOrGuid = e.Id;
            // A property without a code is stored as an empty string rather than null.
            data.ProfessionPropertyType = e.Code != null ? e.Code : string.Empty;
            // ViewMode is stored as raised, and the property executor passes its negation when it
            // applies the value.
            data.ViewMode = e.ModelBrowserViewMode;
            // Both values are kept so the same record serves undo, which writes OldValue, and
            // redo, which writes NewValue.
            data.NewValue = e.NewProperty;
            data.OldValue = e.OldProperty;

            //增加Undo/Redo数据
            this.AddUndoRedoData(data);
        }
        #endregion

        #endregion

        #region public methods

        public IList<IUndoRedoData> GetUndoRedoData()
        {
            return _undoRedoData;
        }
        #endregion

        #region public methods

        public void Reset()
        {
            // The counter restarts, so the first record after a reset is numbered 0 again.
            this.StartId = 0;
            this._undoRedoData.Clear();
        }
        #endregion

    }
}
