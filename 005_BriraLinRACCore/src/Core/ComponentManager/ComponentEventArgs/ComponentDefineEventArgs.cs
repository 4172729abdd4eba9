/*
 * Event data for a component definition of type T, with a counter and an undo/redo type, usable as
 * IUndoRedoData.
 */
using System;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.Core.ComponentManager.ComponentEventArgs
{
    public class ComponentDefineEventArgs<T> : EventArgs, IUndoRedoData
        where T : ComponentDefine
    {
        public T ComponentDefine { get; set; }

        public int Counter { get; set; }

        public virtual UndoRedoType Type { get; set; }
    }
}
