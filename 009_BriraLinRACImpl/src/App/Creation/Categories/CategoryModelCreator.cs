using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace App.Creation.Categories
{
    /// <summary>
    /// The components of each category taken together (the category's model), for the intersections
    /// made over them.
    /// </summary>
    class CategoryModelCreator
    {
        private readonly IDictionary<ComponentType, IList<ModelInstance>> categoryModels = new Dictionary<ComponentType, IList<ModelInstance>>();

        public bool IsCanceled { get; set; }

        /// <summary>
        /// Takes the components into their categories' models, one by one, reporting each (its place,
        /// the count, its category and its name); a cancel stops it where it is.
        /// </summary>
        public void UnionProcessWithIntersector(IDictionary<ComponentType, IList<ModelInstance>> components, Action<int, int, string, string> increment, Timers timer)
        {
            var all = components.SelectMany(pair => pair.Value.Select(instance => new KeyValuePair<ComponentType, ModelInstance>(pair.Key, instance))).ToList();
            for (var n = 0; n < all.Count && !IsCanceled; n++)
            {
                IList<ModelInstance> model;
                if (!categoryModels.TryGetValue(all[n].Key, out model))
                {
                    model = new List<ModelInstance>();
                    categoryModels.Add(all[n].Key, model);
                }
                model.Add(all[n].Value);
                if (increment != null)
                {
                    increment(n + 1, all.Count, all[n].Key.ToString(), all[n].Value.Name);
                }
            }
        }
    }
}
