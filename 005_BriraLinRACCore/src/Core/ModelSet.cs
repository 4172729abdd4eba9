using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Core
{
    /// <summary>
    /// The rule set chosen for the project's model (-1 before one is) and the component types chosen
    /// with it.
    /// </summary>
    public class ModelSet
    {
        private static readonly ModelSet instance = new ModelSet();

        private ModelSet()
        {
            LocalRuleSetID = -1;
            SelComponentTypes = new List<ComponentType>();
        }

        public static ModelSet Instance
        {
            get { return instance; }
        }

        public int LocalRuleSetID { get; set; }

        public IList<ComponentType> SelComponentTypes { get; private set; }
    }
}
