using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    #region Class CompoundStructureLayer implementation

    /// <summary>
    /// This wrapper holds the Revit layer it was given. Setters change that Revit object, so the
    /// change reaches a structure only when the layer is applied to it.
    /// </summary>
    internal class CompoundStructureLayer : ICompoundStructureLayer
    {
        #region Class properties

        internal Autodesk.Revit.DB.CompoundStructureLayer RvtCompoundStructureLayer { get; private set; }

        #endregion
        #region Constructing
        internal CompoundStructureLayer(Autodesk.Revit.DB.CompoundStructureLayer compoundStructureLayer)
        {
            RvtCompoundStructureLayer = compoundStructureLayer;
        }
        #endregion Constructing
        #region Interface ICompoundStructureLayer properties implementation

        /// <summary>
        /// Value of the MaterialFunctionAssignment parameter associated with this layer.
        /// </summary>
        public MaterialFunctionAssignment Function
        {
            // Getting and setting pass straight through to the Revit layer, with no check here.
            get { return (BriraLin.RvtWrapper.Core.DB.MaterialFunctionAssignment)RvtCompoundStructureLayer.Function; }
            set { RvtCompoundStructureLayer.Function = (Autodesk.Revit.DB.MaterialFunctionAssignment)value; }
        }

        /// <summary>
        /// The unique ID of this layer within this compound structure.
        /// May be used to set functions for non-consecutive layers that have the same function.
        /// </summary>
        public int LayerId
        {
            // This is read-only, because the id is what identifies the layer within its structure.
            get { return RvtCompoundStructureLayer.LayerId; }
        }

        /// <summary>
        /// Value of the MaterialId parameter associated with this layer
        /// </summary>
        public IElementId MaterialId
        {
            get { return new ElementId(RvtCompoundStructureLayer.MaterialId); }
            // The cast means the value must be this assembly's ElementId wrapper; any other
            // IElementId implementation throws InvalidCastException.
            set { RvtCompoundStructureLayer.MaterialId = ((ElementId)value).RvtElementId; }
        }

        /// <summary>
        /// Value of the Width parameter associated with this layer.
        /// </summary>
        public double Width
        {
            get { return RvtCompoundStructureLayer.Width; }
            set { RvtCompoundStructureLayer.Width = value; }
        }

        #endregion Interface ICompoundStructureLayer properties implementation
    }
    #endregion
}
