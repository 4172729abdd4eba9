using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// The value tab's choices the filter reads, and the instances it takes values from: the
    /// current project model's component instances on the chosen layers.
    /// </summary>
    public partial class ComponentFilterValueViewModel
    {
        /// <summary>The mark of the value tab as the holder of the type being chosen.</summary>
        public const string TypeHolder = "Value";

        public string FamilyNameString { get; set; }

        public string FamilyCategoryString { get; set; }

        public string SelectedTypedName { get; set; }

        public string SelectedChoosedName { get; set; }

        /// <summary>
        /// The component instances of the active model on the given layers.
        /// </summary>
        public IList<ModelInstance> GetInstances(IList<Layer> layers)
        {
            var model = RevitModelManager == null ? null : RevitModelManager.ActiveRevitModel;
            if (layers == null || model == null || model.ModelComponentManager == null)
                return new List<ModelInstance>();
            var manager = model.ModelComponentManager;
            return layers.SelectMany(l => manager.GetLayerComponentDefines(l.Id).Values)
                .SelectMany(defines => defines)
                .SelectMany(define => manager.GetComponentInstances(define))
                .Distinct().ToList();
        }

        /// <summary>
        /// The divisors ("整除n") a property's values are offered by: none of this product's
        /// properties has them.
        /// </summary>
        private IEnumerable<int> GetChairAndDivide(string propertyName)
        {
            return Enumerable.Empty<int>();
        }
    }
}
