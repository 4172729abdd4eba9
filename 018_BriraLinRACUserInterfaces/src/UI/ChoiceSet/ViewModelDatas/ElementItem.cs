using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.ChoiceSet.ViewModelDatas
{
    /// <summary>
    /// A component as the choice-set pane's grid lists it.
    /// </summary>
    public class ElementItem
    {
        public ElementItem(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        /// <summary>
        /// The unique id of the component's element (what a choice set keeps).
        /// </summary>
        public string ComponentId
        {
            get { return Instance.UniqueId; }
        }

        public string Name
        {
            get { return Instance.Name; }
        }
    }
}
