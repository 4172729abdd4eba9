/*
 * Contracts for drawing component instances into a Revit model and for finding the show that
 * handles a given component type.
 */
using BriraLin.Framework.Factories;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Modeling.Core.ComponentShows.Core
{
    /// <summary>
    /// 构件表现：把构件实例画到 Revit 模型中，返回画出的图元。
    /// </summary>
    public interface IComponentShow
    {
        /// <summary>
        /// Returns the element that stands for the instance in the model.
        /// </summary>
        IElement Show(ModelInstance modelInstance);
    }

    /// <summary>
    /// 按构件类型取得构件表现。
    /// </summary>
    public interface IComponentShowFactory : IFactoryWithOneKey<IComponentShow, ComponentType>
    {
        /// <summary>
        /// 该构件类型的表现；没有时为null。
        /// </summary>
        IComponentShow FindComponentShowByComponentType(ComponentType componentType);
    }
}
