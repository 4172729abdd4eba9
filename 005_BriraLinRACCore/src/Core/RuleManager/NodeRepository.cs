using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.RuleManager
{
    /// <summary>Another product's node repository (components by node): none here.</summary>
    public class NodeRepository
    {
        public IDictionary<int, RepositoryNode> Nodes { get; } = new Dictionary<int, RepositoryNode>();
    }

    public class RepositoryNode
    {
        public string components_id_list { get; set; }

        public string name { get; set; }
    }
}
