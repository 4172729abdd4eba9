/*
 * Builds the real-quantity report rows. It takes the model's component instances that have an
 * analysis status and a definition and pass the filter. Each non-null result becomes an entry of
 * instance, result name and value. Entries are grouped by layer id, component type and result
 * name, giving one RealWorkRow per group. Rows sort by the layer's index in the project's layer
 * list, then by class name, then by result name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.Gcl.RealWorkDetail
{
    /// <summary>
    /// A calculated quantity (实物工程量) totalled over the components of one class on one layer.
    /// </summary>
    public class RealWorkRow
    {
        public string LayerName { get; set; }
        public string ComponentTypeName { get; set; }
        public string PropertyName { get; set; }
        /// <summary>
        /// The number of distinct components in the group, not the number of results summed into
        /// Quantity.
        /// </summary>
        public int Count { get; set; }
        public double Quantity { get; set; }
    }

    /// <summary>
    /// The real-quantity reports' data: the calculated results of the current model's components,
    /// totalled per layer (in the project's order), component class and result name.
    /// </summary>
    public static class RealWorkData
    {
        public static IList<RealWorkRow> Of(IRevitModel model, IComponentGroupManager groups, Func<ModelInstance, bool> filter)
        {
            var layers = model.ProjLayerMgr.Layers;
            return model.ModelComponentManager.GetAllComponentInstances()
                .Where(instance => instance.AnalysisStatus != null && instance.ComponentDef != null && filter(instance))
                .SelectMany(instance => instance.AnalysisStatus.Results.Where(result => result.Value != null).Select(result => new { instance, Name = result.Key, result.Value.Value }))
                .GroupBy(r => new { r.instance.ComponentDef.LayerId, r.instance.ComponentType, r.Name })
                .Select(g =>
                {
                    // With layers [A, B], a group on B sorts at index 1; a layer id not in the
                    // list sorts last (int.MaxValue) with an empty layer name.
                    var layer = layers.FirstOrDefault(l => l.Id == g.Key.LayerId);
                    // A type the group manager has no class for gets an empty class name, so such
                    // rows sort first within their layer.
                    var componentClass = groups.GetComponent(g.Key.ComponentType);
                    return new
                    {
                        Order = layer == null ? int.MaxValue : layers.IndexOf(layer),
                        Row = new RealWorkRow
                        {
                            LayerName = layer == null ? string.Empty : layer.Name,
                            ComponentTypeName = componentClass == null ? string.Empty : componentClass.Name,
                            PropertyName = g.Key.Name,
                            Count = g.Select(r => r.instance).Distinct().Count(),
                            Quantity = g.Sum(r => r.Value)
                        }
                    };
                })
                .OrderBy(r => r.Order).ThenBy(r => r.Row.ComponentTypeName).ThenBy(r => r.Row.PropertyName)
                .Select(r => r.Row)
                .ToList();
        }
    }
}
