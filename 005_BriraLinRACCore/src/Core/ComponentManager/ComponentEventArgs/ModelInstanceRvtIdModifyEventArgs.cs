using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs
{
    public class ModelInstanceRvtIdModifyEventArgs : ComponentInstanceEventArgs<ModelInstance>
    {
        /// <summary>
        /// Previous value kept so the change can be reverted.
        /// </summary>
        public string OldRvtId { get; set; }

        /// <summary>
        /// The ids of the instance's element before and after the change (-1 for none).
        /// </summary>
        public int OldElementId { get; set; }

        public int NewElementId { get; set; }

        /// <summary>
        /// Fixed to MODIFY_MODEL_RVT_ID; any value given to the setter is ignored on read.
        /// </summary>
        public override UndoRedoType Type
        {
            get { return UndoRedoType.MODIFY_MODEL_RVT_ID; }
        }
    }
}
