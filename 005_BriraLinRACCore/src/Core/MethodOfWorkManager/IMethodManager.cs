/*
 * Declares storage for method defines and instances keyed by Guid; most of these calls take an
 * isRoot flag that picks which of two sets they work on. Alongside sit counters for the next
 * method item id, show id and swl item id, cleanup calls, and a list of MethodSwl entries.
 * FailedInstances exposes component instances apart from the method lists.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.Core.DB.MethodOfWork.Method;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.MethodOfWorkManager
{
    public interface IMethodManager
    {
        IList<ComponentInstance> FailedInstances { get; }
        void AddMethodInstance(MethodInstance instance,bool isRoot);
        void RemoveMethodInstance(Guid instId, bool isRoot);
        MethodInstance GetMethodInstance(Guid instId,bool isRoot);
        bool CheckMethodOfInstanceIsEmpty(Guid instId, bool isRoot);
        IList<MethodInstance> GetAllMethodInstance(bool isRoot);

        void AddMethodDefine(MethodDefine define, bool isRoot);
        void RemoveMethodDefine(Guid defId, bool isRoot);
        MethodDefine GetMethodDefine(Guid defId, bool isRoot);
        IList<MethodDefine> GetAllMethodDefine(bool isRoot);
        IList<ComponentInstance> GetAllInstancesWithoutMethod(bool isRoot);

        /// <summary>
        /// Each next-id counter has a matching setter, so a caller can both read the next id and
        /// store a new value for it.
        /// </summary>
        int GetNextMethodItemId();
        int GetNextMethodItemShowId();

        void SetNextMethodItemId(int id);
        void SetNextMethodItemShowId(int id);

        int GetNextSwlMethodItemId();
        void SetNextSwlMethodItemId(int id);

        void ClearInvalidMethodDefine(bool isRoot);
        void ClearInvalidMethodInstance(bool isRoot);
        void ClearAllMethodDefine();
        void ClearAllMethodInstance();
        void ClearAutoMethod();

        /// <summary>
        /// MethodSwl entries have two add calls, one of them named for use while loading.
        /// </summary>
        void AddMethodSwl(MethodSwl methodSwl);
        void AddMethodSwlOnLoad(MethodSwl methodSwl);
        IList<MethodSwl> GetAllMethodSwl();
        void ClearMethodSwl();
    }
}
