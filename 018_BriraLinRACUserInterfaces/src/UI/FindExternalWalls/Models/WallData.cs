using BriraLin.RAC.Core.ExteriorWallDatas;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    /// <summary>
    /// The other half of a wall of the storey as the exterior-wall window reads it: the wall, where
    /// it stands (model file, level, ends, width, bottom) and what was kept for it (its extra data).
    /// </summary>
    public partial class WallData
    {
        public WallData(IElementId id)
        {
            this.Id = id;
        }

        /// <summary>The wall.</summary>
        public IWall Wall { get; set; }

        /// <summary>The wall's unique id, its type's name, the model file it is in, its level's name.</summary>
        public string UId { get; set; }

        public string Type { get; set; }

        public string Document { get; set; }

        public string Level { get; set; }

        /// <summary>The ends of the wall's location line and its width (mm, as text).</summary>
        public XYZ StartPoint { get; set; }

        public XYZ EndPoint { get; set; }

        public string Width { get; set; }

        /// <summary>The elevation of the wall's bottom (its level's, in the document's units).</summary>
        public double WallBottom { get; set; }

        /// <summary>What was kept for the wall: whether it is exterior, what the judgement expects.</summary>
        public WallExtraData WallExtraData { get; set; }

        /// <summary>The model (document) the wall is in, by its path.</summary>
        public string DocumentModel
        {
            get { return this.Document; }
        }

        public string UniqueId
        {
            get { return this.UId; }
        }

        public string Name
        {
            get { return this.Wall == null ? null : this.Wall.Name; }
        }

        /// <summary>
        /// Whether the wall bounds a room of its storey, so the judgement by rooms had what it needs.
        /// </summary>
        public bool IsLayersRepeatsRuleValid
        {
            get { return this.IsEdge; }
        }
    }
}
