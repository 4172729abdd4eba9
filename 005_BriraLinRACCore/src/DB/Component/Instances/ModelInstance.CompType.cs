using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The component type of the instance (ComponentType).</summary>
        public ComponentType CompType
        {
            get { return ComponentType; }
        }
    }
}
