using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component
{
    /// <summary>
    /// A category group with its display name and the position it takes when groups are listed.
    /// </summary>
    public class ComponentGroup
    {
        private ComponentGroupID groupId;

        private string groupName;
        private int showOrder;

        public ComponentGroupID GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public int ShowOrder
        {
            get { return showOrder; }
            set { showOrder = value; }
        }
    }
}
