using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// What the creation screens read of an instance: its definition, its element and the element
    /// it stands on, its type, and its storey's level.
    /// </summary>
    public partial class ModelInstance
    {
        /// <summary>The id of the element hosting the instance's element (a door's wall), else of its own element.</summary>
        public IElementId HostElementId
        {
            get
            {
                var hosted = Instance as IFamilyInstance;
                return hosted != null && hosted.Host != null ? hosted.Host.Id : Instance == null ? null : Instance.Id;
            }
        }

        /// <summary>The id of the type (family symbol) of the instance's element.</summary>
        public IElementId ModelElementId
        {
            get { return Instance == null ? null : Instance.GetTypeId(); }
        }

        /// <summary>The instance's definition.</summary>
        public BriraLin.RAC.Core.DB.Component.Defines.ComponentDefine BaseDefine
        {
            get { return ComponentDef; }
        }

        /// <summary>The id (UniqueId) of the instance's element.</summary>
        public string ModelInstanceId
        {
            get { return RvtId; }
        }

        /// <summary>The instance's storey: the level of its element.</summary>
        public ModelInstanceExtraData ExtraData
        {
            get { return new ModelInstanceExtraData { LayerID = Instance == null ? null : Instance.LevelId }; }
        }
    }

    /// <summary>The storey (level) an instance belongs to.</summary>
    public class ModelInstanceExtraData
    {
        public IElementId LayerID { get; set; }
    }
}
