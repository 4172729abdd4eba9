/*
 * Looks up a component show by type in the factory's product cache and returns null, rather than
 * throwing, when the type has no entry.
 */
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;

namespace BriraLin.RAC.ComponentShows.ShowFactories
{
    public partial class ComponentShowFactory
    {
        /// <summary>
        /// 该构件类型的表现；没有导出该类型的表现时为null。
        /// </summary>
        public IComponentShow FindComponentShowByComponentType(ComponentType componentType)
        {
            IComponentShow show;
            return ProductsCache.TryGetValue(componentType, out show) ? show : null;
        }
    }
}
