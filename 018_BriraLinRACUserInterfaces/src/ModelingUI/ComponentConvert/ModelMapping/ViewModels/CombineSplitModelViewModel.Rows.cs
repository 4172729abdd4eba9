using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// A row of the combine-mapping window's grid: a component (class) of a node of the modelling
    /// tree, ticked to be combined.
    /// </summary>
    public partial class CombineSplitModelViewModel : BasicComponentInfoDbModelViewModel
    {
        private bool? _selected;

        /// <summary>
        /// A row of a basic component of the node.
        /// </summary>
        public CombineSplitModelViewModel(IComponentGroupManager groupManager, ModelingViewModel parent, BasicComponentInfoDbModelViewModel basicComponent, bool selected)
        {
            Parent = parent;
            ModelingViewModel = parent;
            Name = basicComponent == null ? null : basicComponent.Name;
            IsBasicComponentInfoDbModel = true;
            _selected = selected;
        }

        /// <summary>
        /// A row of the model of the given name (or id) under the node.
        /// </summary>
        public CombineSplitModelViewModel(IComponentGroupManager groupManager, ModelingViewModel parent, string modelName, bool selected)
        {
            Parent = parent;
            ModelingViewModel = parent;
            ModelName = modelName;
            Name = modelName;
            _selected = selected;
        }

        /// <summary>
        /// A row of the component class of the given type under the node.
        /// </summary>
        public CombineSplitModelViewModel(IComponentGroupManager groupManager, ModelingViewModel parent, ComponentType componentId)
        {
            Parent = parent;
            ModelingViewModel = parent;
            var componentClass = groupManager == null ? null : groupManager.GetComponent(componentId);
            Name = componentClass == null ? ((int)componentId).ToString() : componentClass.Name;
            IsBasicComponentInfoDbModel = true;
            _selected = true;
        }

        public string Name { get; set; }

        public string ModelName { get; set; }

        public string Code { get; set; }

        public string ConstructName { get; set; }

        public ModelingViewModel Parent { get; set; }

        /// <summary>
        /// The node of the modelling tree the row belongs to.
        /// </summary>
        public ModelingViewModel ModelingViewModel { get; set; }

        /// <summary>
        /// The row stands for a basic component (a component class) rather than a model of the node.
        /// </summary>
        public bool IsBasicComponentInfoDbModel { get; set; }

        public bool? Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged("Selected");
            }
        }
    }
}
