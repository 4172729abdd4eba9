using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class TableInstance
    {
        private readonly IList<string[]> parameters = new List<string[]>();

        /// <summary>
        /// The table's parameter rows, each naming a model define in its first cell.
        /// </summary>
        public IList<string[]> Parameters
        {
            get { return parameters; }
        }
    }

    /// <summary>
    /// The model component a table's parameter row names (by its first cell), listed where it has no
    /// method of its own.
    /// </summary>
    public class ModelDefineParm : ComponentInstance
    {
        public ModelDefineParm(string name)
            : base(null)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override ComponentCategory GetCategory()
        {
            return ComponentCategory.Model;
        }
    }
}
