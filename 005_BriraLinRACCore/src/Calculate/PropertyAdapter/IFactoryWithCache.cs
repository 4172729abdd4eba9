using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// 工厂接口
    /// </summary>
    public interface IFactoryWithCache<T>
    {
        /// <summary>
        /// Products are keyed by component type together with attribute name.
        /// </summary>
        T GetProduct(ComponentType componentType, string attributeName);

        /// <summary>
        /// The part whose class has the given assembly-qualified, full or short name.
        /// </summary>
        T New(string typeName);
    }
}
