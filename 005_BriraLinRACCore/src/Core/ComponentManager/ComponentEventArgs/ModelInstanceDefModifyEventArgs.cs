/*
 * Event data for a change of a model instance's definition that carries the previous ModelDefine.
 * Only Type's getter is overridden, so it always reads MODIFY_MODEL_DEF.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs
{
    public class ModelInstanceDefModifyEventArgs : ComponentInstanceEventArgs<ModelInstance>
    {
        public ModelDefine OldComponentDef { get; set; }

        public override UndoRedoType Type
        {
            get { return UndoRedoType.MODIFY_MODEL_DEF; }
        }
    }
}
