using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    /// <summary>
    /// The analysis state of one model instance: the property items to be calculated for it and
    /// the result calculated so far for each, keyed by property name. Cloning copies the result map,
    /// so a clone can be changed without touching the original.
    /// </summary>
    public class AnalysisStatus : ICloneable
    {
        public AnalysisStatus()
            : this(null, null)
        {
        }

        public AnalysisStatus(ModelInstance modelInstance, IEnumerable<PropertyItem> propertyItems)
        {
            ModelInstance = modelInstance;
            PropertyItems = propertyItems == null ? new List<PropertyItem>() : propertyItems.ToList();
            Results = new Dictionary<string, InterResult>();
        }

        public ModelInstance ModelInstance { get; private set; }

        /// <summary>
        /// The property items calculated for the instance.
        /// </summary>
        public IList<PropertyItem> PropertyItems { get; private set; }

        /// <summary>
        /// The calculated results, keyed by property name.
        /// </summary>
        public IDictionary<string, InterResult> Results { get; private set; }

        /// <summary>
        /// The boxes the engine set for the calculators of this instance, or null.
        /// </summary>
        public BriraLin.RAC.Core.Calculate.CalculateEngine.CalculatorSettings CalculatorSettings { get; set; }

        /// <summary>
        /// The result calculated for the property, or null.
        /// </summary>
        public InterResult GetResult(string propertyName)
        {
            InterResult result;
            return propertyName != null && Results.TryGetValue(propertyName, out result) ? result : null;
        }

        /// <summary>
        /// Stores (or replaces) the result for the property.
        /// </summary>
        public void SetResult(string propertyName, InterResult result)
        {
            Results[propertyName] = result;
        }

        /// <summary>
        /// The property value as an analysis property carrying the stored result, or null when
        /// nothing was calculated for the name.
        /// </summary>
        public AnalysisProperty GetProperty(string propertyName)
        {
            var result = GetResult(propertyName);
            if (result == null)
            {
                return null;
            }
            var property = result.Code == null ? new AnalysisProperty() : new AnalysisProperty(result.Code);
            property.Name = propertyName;
            property.Text = result.Text;
            property.Value = result.Value;
            property.WhoDecide = result.WhoDecide;
            property.ModelInstance = ModelInstance;
            property.InterResults.Add(result);
            return property;
        }

        public object Clone()
        {
            var clone = new AnalysisStatus(ModelInstance, PropertyItems);
            foreach (var pair in Results)
            {
                clone.Results[pair.Key] = pair.Value;
            }
            return clone;
        }
    }
}
