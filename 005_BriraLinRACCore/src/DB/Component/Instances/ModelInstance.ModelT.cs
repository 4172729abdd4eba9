using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The define the instance is of (one named as the instance when it has none).</summary>
        public ComponentDefine Model_T
        {
            get { return ComponentDef ?? new ComponentDefine { Name = Name }; }
        }
    }
}
