using System.Collections.Generic;
using Autodesk.Revit.DB;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// A node of the combine-mapping window's modelling tree: a component class (category) with the
    /// construct types under it, each bound to the Revit categories it maps.
    /// </summary>
    public class ModelingViewModel : NotificationObject
    {
        public ModelingViewModel()
        {
            Children = new List<ModelingViewModel>();
            BoundCategoryIds = new List<BuiltInCategory>();
        }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// The node's id (a component class's or construct type's number).
        /// </summary>
        public string ModelID { get; set; }

        /// <summary>
        /// The name of the model the node stands for; null for a node known by its id only.
        /// </summary>
        public string ModelName { get; set; }

        public ModelingViewModel Parent { get; set; }

        public IList<ModelingViewModel> Children { get; set; }

        /// <summary>
        /// The Revit categories the node maps.
        /// </summary>
        public IList<BuiltInCategory> BoundCategoryIds { get; set; }
    }
}
