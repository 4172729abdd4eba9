using System;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Core.Core.Property
{
    /// <summary>
    /// Also serves as undo/redo data; OldProperty holds the value before the change so it can be
    /// restored.
    /// </summary>
    public class ProfessionPropertyModifiedEventArgs : EventArgs, IUndoRedoData
    {
        public Guid Id { get; set; }
        public ProfessionProperty OldProperty { get; set; }
        /// <summary>
        /// The value set, and whether it was edited in the model browser's define view.
        /// </summary>
        public ProfessionProperty NewProperty { get; set; }
        public bool ModelBrowserViewMode { get; set; }
        public string Code { get; set; }
        public Int32 Counter { get; set; }
        public UndoRedoType Type { get; set; }
    }
}
