using System.Collections.Generic;
using BriraLin.RAC.Core.Core.ProjectManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.Models
{
    /// <summary>
    /// What the component filter reads of the current project model: its layers, its component
    /// instances' property values and the Revit elements' parameters.
    /// </summary>
    public static class ComponentFilterExtensions
    {
        /// <summary>
        /// The layer manager of the active model; null without a model.
        /// </summary>
        public static IProjLayerManager GetProjLayerManager(this IRevitModelManager manager)
        {
            return manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ProjLayerMgr;
        }

        /// <summary>
        /// The project's layers; none without a layer manager.
        /// </summary>
        public static IList<Layer> GetLayers(this IProjLayerManager manager)
        {
            return manager == null || manager.Layers == null ? new List<Layer>() : manager.Layers;
        }

        /// <summary>
        /// The instance's value of a property, keyed "ByComponentType": its calculated result of the
        /// property, else the value its element's parameter of the property's name holds (no value
        /// when there is neither).
        /// </summary>
        public static IDictionary<string, FilterPropertyValue> GetPropertyInstance(this ModelInstance instance, PropertyItem property)
        {
            object value = null;
            if (instance != null && property != null)
            {
                var result = instance.AnalysisStatus == null ? null : instance.AnalysisStatus.GetResult(property.Name);
                value = result != null ? (object)result.Value : instance.GetParameter(property.Name).StringValue;
            }
            return new Dictionary<string, FilterPropertyValue> { { "ByComponentType", new FilterPropertyValue(value) } };
        }

        /// <summary>
        /// The element's parameter of the given name, with its value (as displayed, else its text);
        /// null when the element has no such parameter.
        /// </summary>
        public static FilterParameterValue GetPara(this IElement element, string name)
        {
            var parameter = element == null || name == null ? null : element.LookupParameter(name);
            return parameter == null ? null : new FilterParameterValue(parameter.HasValue, parameter.AsValueString() ?? parameter.AsString());
        }
    }
}
