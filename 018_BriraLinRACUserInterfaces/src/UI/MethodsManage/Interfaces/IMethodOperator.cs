/*
 * Moves main-view method templates of one component type and name in and out: push hands them
 * over, pull returns a list, and clear drops them. MethodUpholder is settable.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces
{
    /// <summary>
    /// 工法管理：主界面数据操作器
    /// </summary>
    public interface IMethodOperator
    {
        IMethodUpholder MethodUpholder { get; set; }

        void PushViewDatas(ComponentType type, string name, IList<TemplateBase> data);

        IList<TemplateBase> PullViewDatas();

        void Clear();
    }
}
