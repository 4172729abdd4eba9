using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.UI
{
    /// <summary>
    /// The quantities of the components' methods the quota reports print.
    /// </summary>
    public interface IMethodOutService
    {
        /// <summary>
        /// The quota (定额) items of the current model's components with their quantities.
        /// </summary>
        DeReport GetAllDeReport(IDbOperator dbOperator);
    }

    /// <summary>
    /// Reads the quota methods of the current model's components (the custom method of a
    /// component, else its automatic one) and the quantities their items take from the
    /// components' calculated results.
    /// </summary>
    [Export(typeof(IMethodOutService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MethodOutService : IMethodOutService
    {
        private readonly IRevitModelManager revitModelManager;
        private readonly IComponentGroupManager componentGroupManager;

        [ImportingConstructor]
        public MethodOutService(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager)
        {
            this.revitModelManager = revitModelManager;
            this.componentGroupManager = componentGroupManager;
        }

        /// <summary>
        /// The report of the current model's quota items; the model is read in memory, so the
        /// database operator is not used.
        /// </summary>
        public DeReport GetAllDeReport(IDbOperator dbOperator)
        {
            var model = revitModelManager.CurrentModel;
            var rows = new List<DeQuantityRow>();
            foreach (var instance in model.ModelComponentManager.GetAllComponentInstances())
            {
                var method = GetMethod(model.DeMethodManager, instance.Guid);
                if (method == null) continue;
                var layer = instance.ComponentDef == null ? null : model.ProjLayerMgr.GetLayer(instance.ComponentDef.LayerId);
                var componentClass = componentGroupManager.GetComponent(instance.ComponentType);
                foreach (var item in method.GetCurrentMethodItems())
                {
                    rows.Add(new DeQuantityRow
                    {
                        LayerName = layer == null ? string.Empty : layer.Name,
                        ComponentTypeName = componentClass == null ? string.Empty : componentClass.Name,
                        ComponentName = instance.Name,
                        NumberText = item.NumberText,
                        Name = item.Name,
                        Unit = item.Unit,
                        Expression = item.Expression,
                        IsCs = item.IsCs,
                        Quantity = GetQuantity(instance, item)
                    });
                }
            }
            var projectName = System.IO.Path.GetFileName(model.GetProjectFilePathWithoutExtension());
            return new DeReport
            {
                Math_Calculation = new DeCalculation { SystemId = model.Id.ToString(), NAME = projectName },
                DeStrCalculation = rows,
                Deds = Total(rows, row => string.Empty, row => string.Empty),
                DeStrBasicLp = Total(rows.Where(row => !row.IsCs), row => string.Empty, row => string.Empty),
                DeWater = Total(rows.Where(row => row.IsCs), row => string.Empty, row => string.Empty),
                DeStrCalculationVar = Total(rows, row => string.Empty, row => row.ComponentTypeName),
                DeStrCalculationVar_Layer = Total(rows, row => row.LayerName, row => string.Empty),
                DeStrCalculationVar_V = Total(rows, row => row.LayerName, row => row.ComponentTypeName),
                DeStrTime = new List<object> { new { Date = DateTime.Now.ToString("yyyy年MM月dd日") } },
                TableInfo = new List<object> { new { ProjectName = projectName, ItemCount = rows.Select(row => row.NumberText).Distinct().Count() } }
            };
        }

        private static MethodInstance GetMethod(IMethodManager methodManager, Guid instanceId)
        {
            return methodManager.GetMethodInstance(instanceId, false) ?? methodManager.GetMethodInstance(instanceId, true);
        }

        /// <summary>
        /// An item's quantity on a component: the component's calculated result of the quantity the
        /// item's expression names (by its code; the engine keeps a result under the quantity's name),
        /// else the quantity the item holds.
        /// </summary>
        private static double GetQuantity(ModelInstance instance, MethodItemBase item)
        {
            var status = instance.AnalysisStatus;
            var property = status == null ? null : status.PropertyItems.FirstOrDefault(p => p.Code == item.Expression);
            var result = status == null ? null : status.GetResult(property == null ? item.Expression : property.Name);
            return result != null ? result.Value : item.Value;
        }

        /// <summary>
        /// The rows totalled per quota item and per layer and component type as the keys give
        /// them, in layer, component type and item number order.
        /// </summary>
        private static IList<DeQuantityRow> Total(IEnumerable<DeQuantityRow> rows, Func<DeQuantityRow, string> layer, Func<DeQuantityRow, string> componentType)
        {
            return rows.GroupBy(row => new { Layer = layer(row), ComponentType = componentType(row), row.NumberText, row.Name, row.Unit, row.IsCs })
                .Select(group => new DeQuantityRow
                {
                    LayerName = group.Key.Layer,
                    ComponentTypeName = group.Key.ComponentType,
                    NumberText = group.Key.NumberText,
                    Name = group.Key.Name,
                    Unit = group.Key.Unit,
                    IsCs = group.Key.IsCs,
                    Quantity = group.Sum(row => row.Quantity)
                })
                .OrderBy(row => row.LayerName).ThenBy(row => row.ComponentTypeName).ThenBy(row => row.NumberText)
                .ToList();
        }
    }

    /// <summary>
    /// The quota report's data sources (the names the templates read):
    /// DeStrCalculation one row per component and quota item; Deds the items totalled;
    /// DeStrBasicLp the items that are not measures (措施), DeWater those that are, totalled;
    /// DeStrCalculationVar the items per component type, DeStrCalculationVar_Layer per layer,
    /// DeStrCalculationVar_V per layer and component type; DeStrTime the report's date;
    /// TableInfo the project's name and the number of items.
    /// </summary>
    public class DeReport
    {
        public DeCalculation Math_Calculation { get; set; }
        public IList<DeQuantityRow> Deds { get; set; }
        public IList<DeQuantityRow> DeStrBasicLp { get; set; }
        public IList<DeQuantityRow> DeStrCalculation { get; set; }
        public IList<DeQuantityRow> DeStrCalculationVar { get; set; }
        public IList<DeQuantityRow> DeStrCalculationVar_V { get; set; }
        public IList<DeQuantityRow> DeStrCalculationVar_Layer { get; set; }
        public IList<DeQuantityRow> DeWater { get; set; }
        public IList<object> DeStrTime { get; set; }
        public IList<object> TableInfo { get; set; }
    }

    /// <summary>
    /// The calculation the report is of: the model's id and the project's name.
    /// </summary>
    public class DeCalculation
    {
        public string SystemId { get; set; }
        public string NAME { get; set; }
    }

    /// <summary>
    /// A quota item's quantity, on one component or totalled.
    /// </summary>
    public class DeQuantityRow
    {
        public string LayerName { get; set; }
        public string ComponentTypeName { get; set; }
        public string ComponentName { get; set; }
        public string NumberText { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Expression { get; set; }
        public bool IsCs { get; set; }
        public double Quantity { get; set; }
    }

    /// <summary>
    /// A blank row of a report's grid.
    /// </summary>
    public class BlankGridModel
    {
    }
}
