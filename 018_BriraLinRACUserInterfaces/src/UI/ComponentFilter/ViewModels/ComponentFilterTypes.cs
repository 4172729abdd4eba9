using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.UserInterfaces.UI.ComponentFilter.ViewModels
{
    /// <summary>
    /// The filter's own component type marks. WuZhuang is the filter's gathering of the slab, wall,
    /// column and beam results (its result slot 1): this product has no such component type, so no
    /// component class carries it.
    /// </summary>
    public static class ComponentFilterTypes
    {
        public const ComponentType WuZhuang = (ComponentType)(-1);
    }
}
