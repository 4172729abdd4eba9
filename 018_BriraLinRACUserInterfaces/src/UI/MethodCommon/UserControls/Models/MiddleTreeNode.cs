/*
 * A group node of the property middle tree. It inherits PropertyData's row fields and adds a
 * ComponentType, a node name and the list of PropertyData rows under it, and reports itself as a
 * branch through IsLeaf.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.Models
{
    /// <summary>
    /// 属性中间树对象
    /// </summary>
    public class MiddleTreeNode : PropertyData
    {
        private ComponentType m_TypeId;

        /// <summary>
        /// 专业类型
        /// </summary>
        public ComponentType TypeId
        {
            get { return m_TypeId; }
            set { m_TypeId = value; }
        }

        private string m_NodeName;

        public string NodeName
        {
            get { return m_NodeName; }
            set { m_NodeName = value; }
        }

        /// <summary>
        /// Not created here, so it stays null until assigned.
        /// </summary>
        private IList<PropertyData> m_nodeToItems;

        public IList<PropertyData> NodeToItems
        {
            get { return m_nodeToItems; }
            set { m_nodeToItems = value; }
        }

        /// <summary>
        /// A group node is a branch: its rows are the leaves.
        /// </summary>
        public override bool IsLeaf
        {
            get { return false; }
        }
    }
}
