using System.Collections.Generic;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A node of a model data tree: its item and its child nodes.
    /// </summary>
    public class ModelDataNode
    {
        public ModelDataNode()
        {
            Nodes = new List<ModelDataNode>();
        }

        public ModelDataItem Obj { get; set; }

        public IList<ModelDataNode> Nodes { get; private set; }
    }
}
