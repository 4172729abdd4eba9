using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class GroupInstance
    {
        /// <summary>The define the group is made from (its GroupDefine).</summary>
        public GroupDefine Resource
        {
            get { return GroupDefine; }
        }
    }
}
