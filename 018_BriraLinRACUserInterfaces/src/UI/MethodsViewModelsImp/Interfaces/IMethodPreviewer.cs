/*
 * Declares two parallel scopes, the same component type and name or all of a type. Each scope has
 * a load step, a getter returning MethodDataBase lists, and a confirm step.
 */
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    /// <summary>
    /// 这个接口声明的内容充斥着大量的规则，主要用于表达工法集的使用范畴
    /// </summary>
    public interface IMethodPreviewer
    {
        /// <summary>
        /// 指定构件类型与名称下的所以模型实例
        /// </summary>
        void LoadSameTypeMethodDatas();

        List<MethodDataBase> LoadSameTypeMethodViewDatas();

        void ConfirmSameTypeMode();

        /// <summary>
        /// 指定构件类型下
        /// </summary>
        void LoadAllMethodDatas();

        List<MethodDataBase> LoadAllMethodViewDatas();

        void ConfirmAllTypeMode();
    }
}
