/*
 * Updates quota (De) items, either overall or for one component type and name, and raises
 * DeUserDoubleClickEvent carrying an ItemBase.
 */
using System;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    public interface IDeMethodsOperator
    {
        event Action<ItemBase> DeUserDoubleClickEvent;

        void UpdateDe();
        void UpdateDeZy(Core.DB.Component.Types.ComponentType componentType, string name);

        bool IsActiveDeDb { get; }
    }
}
