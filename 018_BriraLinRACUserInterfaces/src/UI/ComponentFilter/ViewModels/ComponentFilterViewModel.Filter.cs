using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.Common.Utility;
using Level = BriraLin.RAC.Core.DB.Component.Levels.Level;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// The filter's mode and the levels its highlighting grouped the found instances by.
    /// </summary>
    public partial class ComponentFilterViewModel
    {
        private readonly IDictionary<Guid, Level> _instanceLevels = new Dictionary<Guid, Level>();

        /// <summary>
        /// The level checked in the level transfer store; none until one is checked.
        /// </summary>
        public TransferLevel CheckLevel { get; set; }

        /// <summary>
        /// The level an instance was grouped by; null before it is.
        /// </summary>
        private Level LevelOf(ModelInstance instance)
        {
            Level level;
            return _instanceLevels.TryGetValue(instance.Id, out level) ? level : null;
        }

        /// <summary>
        /// Drops the filter's results and transfers when its window closes (none were made before a
        /// component class was chosen).
        /// </summary>
        public void ReSetChanged()
        {
            if (ComponentFilterType != null && ComponentFilterType.ElementType != null)
                ClearAllData();
        }
    }
}
