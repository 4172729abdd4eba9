using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Core.FilterManager
{
    /// <summary>
    /// The component types a calculation filter has ticked (the calculate-all dialog's component tree), by
    /// type; a type not asked for yet is not ticked.
    /// </summary>
    public class ComponentsTrees
    {
        private readonly Dictionary<ComponentType, ComponentsTreeNode> _nodes = new Dictionary<ComponentType, ComponentsTreeNode>();

        public ComponentsTreeNode this[ComponentType componentType]
        {
            get
            {
                ComponentsTreeNode node;
                if (!_nodes.TryGetValue(componentType, out node))
                {
                    node = new ComponentsTreeNode();
                    _nodes.Add(componentType, node);
                }
                return node;
            }
        }

        /// <summary>
        /// The ticked types (those the cost program is handed).
        /// </summary>
        public IList<ComponentType> GetGclSelectComponets()
        {
            return _nodes.Where(n => n.Value.IsSelected).Select(n => n.Key).ToList();
        }
    }

    public class ComponentsTreeNode
    {
        public bool IsSelected { get; set; }
    }
}
