/*
 * Summarizes method items over model instances. An implementation is initialized with the
 * instances, with or without progress reporting, and StartWork runs with a callback taking two
 * integers and a string. Cancel is paired with the IsCancel flag. Filters narrow the result, and
 * the getters return all, the current, or the current non-zero item collections. Import and Export
 * move the data through a database operator, and Clear resets it.
 */
using System;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork.Models;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.MethodWork
{
    public interface IMethodItemSummary
    {
        IList<ModelInstance> GetStatisticsInstances();
        
        void InitializeWithoutProgress(IList<ModelInstance> instances);
        void InitializeWithProgress(IList<ModelInstance> instances);

        bool IsCancel { get; }
        void Cancel();

        void StartWork(Action<int,int,string> action);

        /// <summary>
        /// The first overload takes a nested filter dictionary plus a list, the second four
        /// separate string lists; both take interface types.
        /// </summary>
        void SetFilter(IDictionary<string, IDictionary<string, IList<string>>> filter, IList<string> mfList);
        void SetFilter(IList<string> mLdList, IList<string> mFhList, IList<string> mDsList, IList<string> mName);

        IDictionary<string, bool> GetGroupNumberFilter();
        
        IDictionary<string, IDictionary<string, IDictionary<string, bool>>> GetComponentFilter();

        IList<MethodItemModelCollection> GetAllMethodItemModels();
        IList<MethodItemModelCollection> GetCurrentMethodItemModels();        
        IList<MethodItemModelCollection> GetCurrentNonZeroMethodItemModels();
        void Import(IDbOperator dbOperator);
        void Export(IDbOperator dbOperator);

        void Clear();
    }
}
