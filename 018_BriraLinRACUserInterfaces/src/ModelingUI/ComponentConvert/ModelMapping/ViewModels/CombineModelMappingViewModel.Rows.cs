using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// The rows of the combine-mapping window's grid and what they are made from.
    /// </summary>
    public partial class CombineModelMappingViewModel
    {
        private readonly ObservableCollection<CombineSplitModelViewModel> _modelCollection = new ObservableCollection<CombineSplitModelViewModel>();

        /// <summary>
        /// The grid's rows.
        /// </summary>
        public ObservableCollection<CombineSplitModelViewModel> ModelCollection
        {
            get { return _modelCollection; }
        }

        /// <summary>
        /// What the rows read their component classes from.
        /// </summary>
        public IComponentGroupManager ContainerService
        {
            get { return GroupManager; }
        }

        /// <summary>
        /// The Revit category of the element being combined.
        /// </summary>
        public BuiltInCategory TargetBuildInCategory { get; set; }

        /// <summary>
        /// The component type a construct type belongs to.
        /// </summary>
        public ComponentType FilterComponentId(ConstructTypeID constructTypeId)
        {
            var constructType = GroupManager == null ? null : GroupManager.GetConstructType(constructTypeId);
            return constructType == null ? ComponentType.Null : constructType.ComponentId;
        }
    }
}
