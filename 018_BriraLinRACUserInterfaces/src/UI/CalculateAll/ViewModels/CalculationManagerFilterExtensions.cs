using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.FilterManager;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.UserInterfaces.UI.CalculateAll.ViewModels
{
    /// <summary>
    /// The filter the dialog applied last to a calculation manager, and its components above and below
    /// ground.
    /// </summary>
    public static class CalculationManagerFilterExtensions
    {
        private static readonly ConditionalWeakTable<ICalculationManager, IFilterManager> _applied = new ConditionalWeakTable<ICalculationManager, IFilterManager>();

        public static void ApplyFilter(this ICalculationManager manager, IFilterManager filterManager)
        {
            _applied.Remove(manager);
            if (filterManager != null)
            {
                _applied.Add(manager, filterManager);
            }
        }

        /// <summary>
        /// The components the filter applied last leaves, in the categories asked for: below ground (on
        /// a level under zero) or on the ground and above.
        /// </summary>
        public static IDictionary<Category, IList<ModelInstance>> Categories(this ICalculationManager manager, params Category[] categories)
        {
            IFilterManager filterManager;
            _applied.TryGetValue(manager, out filterManager);
            var components = manager.GetFilteredComponents(filterManager).ToList();
            return categories.Distinct().ToDictionary(c => c, c => (IList<ModelInstance>)components
                .Where(i => (i.Floor.Level != null && i.Floor.Level.Elevation < 0) == (c == Category.BelowGround)).ToList());
        }
    }
}
