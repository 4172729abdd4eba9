/*
 * Forwards compound-structure queries and edits to a wrapped Revit structure. Enum values are
 * translated by plain numeric casts. Layers pass through CompoundStructureLayer wrappers in both
 * directions. Unlike the sibling wrappers, it keeps the Revit object in its own field rather than
 * in a base class. After Dispose clears that field, each member that reads it throws a null
 * reference exception.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using RvtCompoundStructure = Autodesk.Revit.DB.CompoundStructure;

namespace BriraLin.RvtWrapper.DB
{
    public class CompoundStructure : ICompoundStructure
    {
        private RvtCompoundStructure _structure;

        public RvtCompoundStructure RvtCompoundStructure
        {
            get
            {
                return _structure;
            }
            private set
            {
                _structure = value;
            }
        }
        public CompoundStructure(RvtCompoundStructure structure)
        {
            RvtCompoundStructure = structure;
        }

        /// <summary>
        /// This returns null for a null argument. Any other argument must be this concrete class,
        /// or the cast throws.
        /// </summary>
        internal static RvtCompoundStructure GetRvtItem(ICompoundStructure structure)
        {
            return structure == null ? null : ((CompoundStructure)structure).RvtCompoundStructure;
        }

        /// <summary>
        /// The getter and setter cast between the wrapper enum and Revit's enum by number, so the
        /// two must share underlying values.
        /// </summary>
        public EndCapCondition EndCap
        {
            get
            {
                return (EndCapCondition) _structure.EndCap;
            }
            set
            {
                _structure.EndCap = (Autodesk.Revit.DB.EndCapCondition)value;
            }
        }

        public bool IsVerticallyCompound => _structure.IsVerticallyCompound;
        public int LayerCount => _structure.LayerCount;

        public bool DeleteLayer(int layerIdx) => _structure.DeleteLayer(layerIdx);

        public MaterialFunctionAssignment GetLayerFunction(int layerIdx) => (MaterialFunctionAssignment) _structure.GetLayerFunction(layerIdx);

        public IList<ICompoundStructureLayer> GetLayers()
        {
            // Each call builds a new list with one fresh wrapper per layer, in the order Revit
            // returns them.
            return _structure.GetLayers().Select(r => new CompoundStructureLayer(r)).ToList<ICompoundStructureLayer>();
        }

        public double GetLayerWidth(int layerIdx) => _structure.GetLayerWidth(layerIdx);

        public int GetFirstCoreLayerIndex() => _structure.GetFirstCoreLayerIndex();
        public int GetLastCoreLayerIndex() => _structure.GetLastCoreLayerIndex();

        public bool IsVerticallyHomogeneous() => _structure.IsVerticallyHomogeneous();

        public bool IsCoreLayer(int layerIdx) => _structure.IsCoreLayer(layerIdx);

        public double GetOffsetForLocationLine(WallLocationLine locationLine) => _structure.GetOffsetForLocationLine((Autodesk.Revit.DB.WallLocationLine) locationLine);

        /// <summary>
        /// Every layer must be a CompoundStructureLayer, because the cast to that type fails
        /// for any other implementation.
        /// </summary>
        public void SetLayers(IList<ICompoundStructureLayer> layers) => _structure.SetLayers(layers.Select(layer => ((CompoundStructureLayer)layer).RvtCompoundStructureLayer).ToList());

        public void SetLayerWidth(int layerIdx, double width) => _structure.SetLayerWidth(layerIdx, width);

        /// <summary>
        /// A second call does nothing, because the null-conditional call skips the already cleared
        /// field.
        /// </summary>
        public void Dispose()
        {
            _structure?.Dispose();
            _structure = null;
        }

        public IList<int> GetRegionsAssociatedToLayer(int layerIdx) => _structure.GetRegionsAssociatedToLayer(layerIdx);

        /// <summary>
        /// The Revit box is wrapped in a new BoundingBoxUV that shares it.
        /// </summary>
        public IBoundingBoxUV GetRegionEnvelope(int regionId) => new BoundingBoxUV(_structure.GetRegionEnvelope(regionId));
    }
}
