using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.WindowViewModelsImp.Commands
{
    /// <summary>
    /// Dialogs the method rows open.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WindowCommands
    {
        /// <summary>
        /// The input table a feature value is picked from. This product keeps no input tables for bill
        /// features, so none is shown and 1 is returned: the caller then keeps the value as it was.
        /// </summary>
        public int CallMethodIntputTableGridFeature(string featureValue)
        {
            return 1;
        }
    }
}
