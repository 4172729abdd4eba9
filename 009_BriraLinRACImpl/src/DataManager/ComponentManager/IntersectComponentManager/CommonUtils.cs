using BriraLin.Framework;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Impl.DataManager.ComponentManager.IntersectComponentManager
{
    /// <summary>
    /// What the intersection analyzers share.
    /// </summary>
    internal static class CommonUtils
    {
        /// <summary>
        /// The elements that can be translated into components: every element that is not an element type
        /// (the component manager then keeps those that are components).
        /// </summary>
        public static IElementFilter GetTransElementFilter()
        {
            return MefContainer.Container.GetExportedValue<ICreationApplication>().NewClassFilter(typeof(IElementType), true);
        }
    }
}
