/*
 * Computes the figures the statistics window shows for calculated components. Statistics keeps
 * only instances with results and builds a name-to-value map for each one. From these it collects
 * three kinds of rows: raw property results, bill items evaluated from their expressions, and
 * quota items, whether under a bill or from the quota method. It then groups and sums them into
 * RealWorks, QdWorks, QdDeWorks and DeWorks, which are cleared and refilled in place, and records
 * which per-instance rows make up each bill total for GetWorkItems. Evaluate turns an item's
 * expression into plain arithmetic by substituting values and lets DataTable.Compute work it out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitStat;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Manager
{
    /// <summary>
    /// The statistics of the project's calculated components that the statistics window shows: the
    /// quantities the engine calculated for each instance (its AnalysisStatus results of the
    /// component class's quantity properties), totalled by component type and layer; and the bill
    /// (清单) and quota (定额) items of the methods (做法) given to the instances, each item's quantity
    /// worked out from its expression over the instance's results and summed per item.
    /// </summary>
    public class StatisticsHelper
    {
        /// <summary>
        /// Matches the names in an expression: a letter, underscore or CJK ideograph not directly
        /// after a digit or dot, then any run of letters, digits, underscores or ideographs. In
        /// "MJ*0.2" it matches only "MJ", and the lookbehind keeps the "E" of "1.5E3" from being
        /// read as a name.
        /// </summary>
        private static readonly Regex Variable = new Regex(@"(?<![0-9.])[A-Za-z_\p{IsCJKUnifiedIdeographs}][A-Za-z0-9_\p{IsCJKUnifiedIdeographs}]*");

        private readonly IRevitModelManager revitModelManager;
        private readonly IComponentGroupManager componentGroupManager;

        /// <summary>
        /// The collections are made once here and afterwards only cleared and refilled, so grids
        /// bound to them keep seeing the same objects; StatisticsInstances, by contrast, is
        /// replaced by each run.
        /// </summary>
        public StatisticsHelper(IRevitModelManager revitModelManager, IComponentGroupManager componentGroupManager)
        {
            this.revitModelManager = revitModelManager;
            this.componentGroupManager = componentGroupManager;
            StatDicList = new Dictionary<StatRevitInstanceType, int>();
            StatisticsInstances = new List<ModelInstance>();
            RealWorks = new ObservableCollection<WorkItemData>();
            QdWorks = new ObservableCollection<QdDeWorkItemData>();
            QdDeWorks = new ObservableCollection<QdDeWorkItemData>();
            DeWorks = new ObservableCollection<QdDeWorkItemData>();
            qdWorkItems = new Dictionary<QdDeWorkItemData, IList<WorkItemData>>();
        }

        /// <summary>
        /// Each bill total in QdWorks mapped to the per-instance rows summed into it; cleared and
        /// rebuilt by every Statistics run, so rows from an earlier run are no longer found.
        /// </summary>
        private readonly IDictionary<QdDeWorkItemData, IList<WorkItemData>> qdWorkItems;

        /// <summary>
        /// How many instances each kind of statistics covers.
        /// </summary>
        public IDictionary<StatRevitInstanceType, int> StatDicList { get; private set; }

        /// <summary>
        /// The calculated instances of the last statistics.
        /// </summary>
        public IList<ModelInstance> StatisticsInstances { get; private set; }

        /// <summary>
        /// The calculated quantities totalled per component type, layer and quantity, in the order of
        /// the component classes, the project's layers and the class's properties.
        /// </summary>
        public ObservableCollection<WorkItemData> RealWorks { get; private set; }

        /// <summary>
        /// The bill items: code, name, unit and total quantity.
        /// </summary>
        public ObservableCollection<QdDeWorkItemData> QdWorks { get; private set; }

        /// <summary>
        /// Each bill item followed by its quota items, as a bill priced by quotas lists them.
        /// </summary>
        public ObservableCollection<QdDeWorkItemData> QdDeWorks { get; private set; }

        /// <summary>
        /// The quota items summed over the bill items' quotas and the quota methods.
        /// </summary>
        public ObservableCollection<QdDeWorkItemData> DeWorks { get; private set; }

        /// <summary>
        /// Read from the manager on every access, so each use follows whichever model is active at
        /// that moment; every use dereferences it, so callers need an active model.
        /// </summary>
        private IRevitModel Model
        {
            get { return revitModelManager.ActiveRevitModel; }
        }

        /// <summary>
        /// The instances of the project that have calculated results.
        /// </summary>
        public IList<ModelInstance> GetCalculatedInstances()
        {
            return Model.ModelComponentManager.GetAllComponentInstances().Where(IsCalculated).ToList();
        }

        /// <summary>
        /// The instances a bill item's quantity comes from, each with its part of it.
        /// </summary>
        public IList<WorkItemData> GetWorkItems(QdDeWorkItemData qdWork)
        {
            IList<WorkItemData> items;
            // A null row, or one not in the map, yields a new empty list rather than null.
            return qdWork != null && qdWorkItems.TryGetValue(qdWork, out items) ? items : new List<WorkItemData>();
        }

        /// <summary>
        /// The rows of one kind of statistics.
        /// </summary>
        public IEnumerable GetStatItems(StatRevitInstanceType type)
        {
            // Only the real-quantity breakdown is kept; any other kind throws
            // ArgumentOutOfRangeException.
            switch (type)
            {
                case StatRevitInstanceType.RealEngDetailDivision:
                    return RealWorks;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// Runs the statistics over the given instances (those without results are skipped) and
        /// refills the collections the grids show.
        /// </summary>
        public void Statistics(IEnumerable<ModelInstance> instances)
        {
            // Null instances and those with no results are dropped here, so every later step can
            // read AnalysisStatus.Results; this filtered list also sets the count in StatDicList.
            StatisticsInstances = instances.Where(IsCalculated).ToList();
            IList<Layer> layers = Model.ProjLayerMgr.Layers;

            var quantities = new List<Tuple<ModelInstance, PropertyItem, double>>();
            var qdRows = new List<Tuple<MethodItemQd, WorkItemData>>();
            var qdDeRows = new List<Tuple<MethodItemQd, MethodItemDe, double>>();
            var deRows = new List<Tuple<MethodItemDe, double>>();
            foreach (var instance in StatisticsInstances)
            {
                // A type with no known properties gets an empty list, so its instances add no real
                // quantities, yet its method items still evaluate against the raw results.
                var properties = componentGroupManager.GetProperties(instance.ComponentType) ?? new List<PropertyItem>();
                var values = GetValues(instance, properties);
                // Only properties flagged for bill and quota expressions contribute real
                // quantities; each result is looked up by the property's name first, then by its
                // code.
                foreach (var property in properties.Where(p => p.UseInBillRationExp))
                {
                    var result = instance.AnalysisStatus.GetResult(property.Name) ?? instance.AnalysisStatus.GetResult(property.Code);
                    if (result != null)
                    {
                        quantities.Add(Tuple.Create(instance, property, result.Value));
                    }
                }

                foreach (var qd in GetMethodItems(Model.QdMethodManager, instance).OfType<MethodItemQd>())
                {
                    // This row holds the instance's share of the bill; it is later summed into the
                    // bill total and also listed under that total by GetWorkItems.
                    var qdRow = CreateWorkItem(instance, qd, Evaluate(qd.Expression, values));
                    qdRows.Add(Tuple.Create(qd, qdRow));
                    foreach (var de in qd.DeItems)
                    {
                        // A quota with no expression of its own takes the bill's quantity, e.g. a
                        // bill row at 12.5 gives 12.5 to each such quota; the same figure goes
                        // both to the bill's quota list and to the overall quota totals.
                        var work = string.IsNullOrEmpty(de.Expression) ? qdRow.InstanceWork : Evaluate(de.Expression, values);
                        qdDeRows.Add(Tuple.Create(qd, de, work));
                        deRows.Add(Tuple.Create(de, work));
                    }
                }
                // Quotas of the quota method stand alone: they reach DeWorks only, never
                // QdDeWorks.
                foreach (var de in GetMethodItems(Model.DeMethodManager, instance).OfType<MethodItemDe>())
                {
                    deRows.Add(Tuple.Create(de, Evaluate(de.Expression, values)));
                }
            }

            StatDicList[StatRevitInstanceType.RealEngDetailDivision] = StatisticsInstances.Count;

            // Rows are grouped by type, layer, property name and unit. Component types sort by
            // class OrderIndex, with unknown types last. Layers follow their position in the
            // project list, with unknown layers last. Properties sort by the first row's
            // OrderIndex.
            Refill(RealWorks, quantities
                .GroupBy(q => new { q.Item1.ComponentType, LayerId = LayerIdOf(q.Item1), q.Item2.Name, q.Item2.Unit })
                .OrderBy(g => ComponentOrder(g.Key.ComponentType))
                .ThenBy(g => LayerOrder(layers, g.Key.LayerId))
                .ThenBy(g => g.First().Item2.OrderIndex)
                .Select(g => new WorkItemData
                {
                    ComponentName = ComponentName(g.Key.ComponentType),
                    Layer = LayerName(g.Key.LayerId),
                    CalculateExpression = g.Key.Name,
                    Unit = g.Key.Unit,
                    InstanceWork = g.Sum(q => q.Item3)
                }));

            qdWorkItems.Clear();
            // Bills sharing number, name and unit become one total; numbers sort as text, so "10"
            // comes before "9".
            var qdGroups = qdRows
                .GroupBy(r => new { r.Item1.NumberText, r.Item1.Name, r.Item1.Unit })
                .OrderBy(g => g.Key.NumberText)
                .ToList();
            QdWorks.Clear();
            QdDeWorks.Clear();
            foreach (var qdGroup in qdGroups)
            {
                var qdWork = CreateWork(qdGroup.Key.NumberText, qdGroup.Key.Name, qdGroup.Key.Unit, null, null, qdGroup.Sum(r => r.Item2.InstanceWork));
                qdWorkItems[qdWork] = qdGroup.Select(r => r.Item2).ToList();
                QdWorks.Add(qdWork);
                QdDeWorks.Add(qdWork);
                // The quotas under this bill are those recorded with a bill of the same number,
                // name and unit; quotas with the same number but different conversions stay
                // separate rows.
                foreach (var deGroup in qdDeRows
                    .Where(r => r.Item1.NumberText == qdGroup.Key.NumberText && r.Item1.Name == qdGroup.Key.Name && r.Item1.Unit == qdGroup.Key.Unit)
                    .GroupBy(r => new { r.Item2.NumberText, r.Item2.Name, r.Item2.Unit, r.Item2.CodeConversions, r.Item2.AssignedConversion })
                    .OrderBy(g => g.Key.NumberText))
                {
                    QdDeWorks.Add(CreateWork(deGroup.Key.NumberText, deGroup.Key.Name, deGroup.Key.Unit, deGroup.Key.CodeConversions, deGroup.Key.AssignedConversion, deGroup.Sum(r => r.Item3)));
                }
            }

            // Merges quotas under bills with those of the quota method, using the same key as
            // QdDeWorks, so one quota used in both places becomes a single summed row.
            Refill(DeWorks, deRows
                .GroupBy(r => new { r.Item1.NumberText, r.Item1.Name, r.Item1.Unit, r.Item1.CodeConversions, r.Item1.AssignedConversion })
                .OrderBy(g => g.Key.NumberText)
                .Select(g => CreateWork(g.Key.NumberText, g.Key.Name, g.Key.Unit, g.Key.CodeConversions, g.Key.AssignedConversion, g.Sum(r => r.Item2))));
        }

        /// <summary>
        /// The value of a method item's expression (e.g. "TJ", "MJ*0.2") for an instance: each name
        /// is the instance's result of that property (by name or code), 0 where it has none.
        /// </summary>
        public static double Evaluate(string expression, IDictionary<string, double> values)
        {
            if (string.IsNullOrWhiteSpace(expression))
            {
                return 0;
            }
            // Each name becomes its value in parentheses, so a negative value cannot merge with a
            // preceding minus: A-B with A = 5, B = -3 gives "(5)-(-3)". Names missing from the map
            // become 0, and lookups are case-sensitive.
            string arithmetic = Variable.Replace(expression, match =>
            {
                double value;
                values.TryGetValue(match.Value, out value);
                // Going through decimal keeps the text free of exponent form; NaN, infinity or a
                // magnitude beyond decimal's range throws OverflowException here.
                return "(" + ((decimal)value).ToString(CultureInfo.InvariantCulture) + ")";
            });
            // "MJ*0.2" with MJ = 12.5 becomes "(12.5)*0.2", which Compute returns as 2.5; an
            // expression Compute cannot parse throws, and the exception reaches the caller of
            // Statistics.
            return Convert.ToDouble(new DataTable().Compute(arithmetic, null), CultureInfo.InvariantCulture);
        }

        private static bool IsCalculated(ModelInstance instance)
        {
            return instance != null && instance.AnalysisStatus != null && instance.AnalysisStatus.Results.Count > 0;
        }

        private static IDictionary<string, double> GetValues(ModelInstance instance, IEnumerable<PropertyItem> properties)
        {
            // Null result values count as 0 in the expressions.
            var values = instance.AnalysisStatus.Results.ToDictionary(r => r.Key, r => r.Value == null ? 0 : r.Value.Value);
            foreach (var property in properties.Where(p => !string.IsNullOrEmpty(p.Code) && p.Name != null))
            {
                double value;
                // Adds each property's code as a second key for its name's value, so expressions
                // may use either: a result stored as Area = 12 for a property whose code is MJ
                // also gives MJ = 12. A code already among the results keeps its own value.
                if (!values.ContainsKey(property.Code) && values.TryGetValue(property.Name, out value))
                {
                    values[property.Code] = value;
                }
            }
            return values;
        }

        /// <summary>
        /// The items in use of the instance's method: the one set by hand, else the automatic one.
        /// </summary>
        private static IEnumerable<MethodItemBase> GetMethodItems(IMethodManager methodManager, ModelInstance instance)
        {
            if (methodManager == null)
            {
                return Enumerable.Empty<MethodItemBase>();
            }
            MethodInstance method = methodManager.GetMethodInstance(instance.Guid, false) ?? methodManager.GetMethodInstance(instance.Guid, true);
            return method == null ? Enumerable.Empty<MethodItemBase>() : method.GetCurrentMethodItems();
        }

        private WorkItemData CreateWorkItem(ModelInstance instance, MethodItemBase item, double work)
        {
            int elementId;
            // A missing or non-numeric RvtId leaves ElementId at 0.
            int.TryParse(instance.RvtId, out elementId);
            return new WorkItemData
            {
                ComponentName = ComponentName(instance.ComponentType),
                ComponentBh = instance.Name,
                Layer = LayerName(LayerIdOf(instance)),
                Unit = item.Unit,
                InstanceWork = work,
                CalculateExpression = item.Expression,
                InstanceId = instance.Guid,
                ElementId = elementId
            };
        }

        private static QdDeWorkItemData CreateWork(string numberText, string name, string unit, string deConversion, string assignConversion, double work)
        {
            return new QdDeWorkItemData
            {
                DeNumberText = numberText,
                ProjectName = name,
                DeUnit = unit,
                DeConversion = EmptyToNull(deConversion),
                AssignConversion = EmptyToNull(assignConversion),
                Work = work
            };
        }

        private static string EmptyToNull(string text)
        {
            // Blank conversion text shows as null in the rows.
            return string.IsNullOrWhiteSpace(text) ? null : text;
        }

        private static Guid LayerIdOf(ModelInstance instance)
        {
            // An instance without a definition falls under the empty layer id.
            return instance.ComponentDef == null ? Guid.Empty : instance.ComponentDef.LayerId;
        }

        private string LayerName(Guid layerId)
        {
            var layer = Model.ProjLayerMgr.GetLayer(layerId);
            return layer == null ? string.Empty : layer.Name;
        }

        private static int LayerOrder(IList<Layer> layers, Guid layerId)
        {
            for (int i = 0; i < layers.Count; i++)
            {
                if (layers[i].Id == layerId)
                {
                    return i;
                }
            }
            // A layer not in the project's list sorts after all listed ones.
            return layers.Count;
        }

        private string ComponentName(ComponentType type)
        {
            var component = componentGroupManager.GetComponent(type);
            // An unknown type shows its enum name instead of a class name.
            return component == null ? type.ToString() : component.Name;
        }

        private int ComponentOrder(ComponentType type)
        {
            var component = componentGroupManager.GetComponent(type);
            return component == null ? int.MaxValue : component.OrderIndex;
        }

        private static void Refill<T>(ObservableCollection<T> target, IEnumerable<T> items)
        {
            // Cleared and refilled in place rather than replaced, so bound grids receive change
            // notifications for the reset and for each added item.
            target.Clear();
            foreach (var item in items)
            {
                target.Add(item);
            }
        }
    }
}
