using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.Core.Core.ComponentManager
{
    public static class ComponentGroupManagerExtensions
    {
        /// <summary>
        /// All component groups.
        /// </summary>
        public static IList<ComponentGroup> GetComponentGroups(this IComponentGroupManager manager)
        {
            return manager.Groups.Values.ToList();
        }
    }
}
