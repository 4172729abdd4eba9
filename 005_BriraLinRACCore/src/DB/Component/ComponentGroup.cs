using System.Collections.Generic;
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

        /// <summary>
        /// The group's id under the name the model mapping screens use.
        /// </summary>
        public ComponentGroupID ComponentGroupID
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// The component classes a screen put into the group (the model mapping's category dialog).
        /// </summary>
        public List<ComponentClass> Components { get; set; }

        /// <summary>
        /// The construct type the category dialog gave the group.
        /// </summary>
        public ConstructTypeID ConstructTypeID { get; set; }

        /// <summary>
        /// The group's unit price; this product prices no group (the cost program prices the
        /// quantities), so it stays null unless a caller sets it.
        /// </summary>
        public double? UnitPrice { get; set; }

        /// <summary>
        /// The work item (by its id) the group is listed under.
        /// </summary>
        public int ParentId { get; set; }
    }
}
