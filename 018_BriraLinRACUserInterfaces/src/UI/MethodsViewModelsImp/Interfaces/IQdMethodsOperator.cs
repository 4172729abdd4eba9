/*
 * The bill (Qd) counterpart of IDeMethodsOperator: it updates overall or per component type and
 * name and raises QdUserDoubleClickEvent with an ItemBase. Its flag keeps the name IsActiveDeDb.
 */
using System;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    public interface IQdMethodsOperator
    {
        event Action<ItemBase> QdUserDoubleClickEvent;       

        void UpdateQd();
        void UpdateQdZy(Core.DB.Component.Types.ComponentType componentType, string name);

        bool IsActiveDeDb { get; }
    }
}
