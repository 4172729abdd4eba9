using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RvtWrapper.Core.DB;
using ProjectLayer = BriraLin.RAC.Core.DataEntity.ProjectDataEntity.Layer;

namespace BriraLin.RAC.Core.DB.ModelEntity.Layer
{
    /// <summary>
    /// A project storey as the storey page reads it: the level it stands on and whether it is a
    /// structural or an architectural storey. The project's storeys are its structure's storeys;
    /// it keeps no separate architectural storeys.
    /// </summary>
    public class LayerModel
    {
        public LayerModel(ProjectLayer layer)
        {
            Layer = layer;
        }

        /// <summary>
        /// The storey.
        /// </summary>
        public ProjectLayer Layer { get; private set; }

        public static implicit operator ProjectLayer(LayerModel model)
        {
            return model == null ? null : model.Layer;
        }

        public string Name
        {
            get { return Layer.Name; }
        }

        public bool IsStructLayer
        {
            get { return true; }
        }

        public bool IsConstructureLayer
        {
            get { return false; }
        }

        /// <summary>
        /// The id of the level the storey stands on.
        /// </summary>
        public string ReferenceLevelComponentID
        {
            get { return Layer.ReferenceLevelComponentID; }
        }

        /// <summary>
        /// The level the storey stands on in the active project's document (null when it has none).
        /// </summary>
        public IElementId ReferenceLevelId
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                if (manager == null || manager.ActiveRevitModel == null) return null;
                var level = manager.GetCurrentDocLevels().FirstOrDefault(l => l.Id.IntegerValue.ToString() == Layer.RvtId);
                return level == null ? null : level.Id;
            }
        }
    }

    /// <summary>
    /// Which elements a view of a storey shows: those of the storey's structure or of its
    /// architecture, for the storeys made from one template component.
    /// </summary>
    public class LayerFilter
    {
        private LayerFilter(bool isStruct)
        {
            IsStruct = isStruct;
        }

        public bool IsStruct { get; private set; }

        public string TemplateComponentID { get; private set; }

        public static LayerFilter CreateStructNew()
        {
            return new LayerFilter(true);
        }

        public static LayerFilter CreateArchNew()
        {
            return new LayerFilter(false);
        }

        public LayerFilter SetTemplateComponentId(string id)
        {
            TemplateComponentID = id;
            return this;
        }
    }
}
