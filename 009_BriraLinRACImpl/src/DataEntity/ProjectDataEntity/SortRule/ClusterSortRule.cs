using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Impl.DataEntity.ProjectDataEntity.SortRule
{
    /// <summary>
    /// Instances sorted by the values of properties, the first named first.
    /// </summary>
    public class ClusterSortRule
    {
        private readonly IList<string> propertyNames = new List<string>();

        public IList<string> PropertyNames
        {
            get { return propertyNames; }
        }
    }

    public static class SortDictionary
    {
        /// <summary>
        /// Sorts the instances by the rule's properties (their values as text).
        /// </summary>
        public static void Execute(ClusterSortRule rule, ref List<ModelInstance> instances)
        {
            IOrderedEnumerable<ModelInstance> sorted = instances.OrderBy(i => 0);
            foreach (var name in rule.PropertyNames)
            {
                var propertyName = name;
                sorted = sorted.ThenBy(i => i.Properties[propertyName].ToString());
            }
            instances = sorted.ToList();
        }
    }
}
