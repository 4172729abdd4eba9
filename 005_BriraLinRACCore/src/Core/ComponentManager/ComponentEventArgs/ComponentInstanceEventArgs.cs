using System;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs
{
    /// <summary>
    /// Event data for a component change that also serves as an undo/redo record; the instance is
    /// the one changed.
    /// </summary>
    public class ComponentInstanceEventArgs<T> : EventArgs, IUndoRedoData
        where T : ComponentInstance
    {
        public T ComponentInstance { get; set; }

        public int Counter { get; set; }

        public virtual UndoRedoType Type { get; set; }

        /// <summary>
        /// What happened to the instance.
        /// </summary>
        public ComponentEventStatus Status { get; set; }
    }

    /// <summary>
    /// What happened to a component: added, updated or deleted.
    /// </summary>
    public enum ComponentEventStatus
    {
        Added,
        Updated,
        Deleted
    }
}
