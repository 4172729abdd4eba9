/*
 * Declares the real work (实物工程量) summary, shaped like the method item summary. It is initialized
 * over model instances with or without progress, started with a callback taking two integers and a
 * string, and can be cancelled, filtered, imported, exported and cleared. It adds the cached
 * group-number and tree filters, MatchMethodSwl, and a lookup of results by Guid beside the all,
 * current and current non-zero lists.
 */
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Collections.Generic;
using System;
using BriraLin.Framework.Database;
using BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork.Models;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService.RealWork
{
    /// <summary>
    /// 实物工程量汇总
    /// </summary>
    public interface IRealWorkSummary
    {
        IDictionary<string, bool> CurrentCacheGroupNumberFilter { get; }
        IDictionary<string, IDictionary<string, IDictionary<string, bool>>> CurrentCacheTreeFilter { get; }
        IList<ModelInstance> GetStatisticsInstances();
        void InitializeWithoutProgress(IList<ModelInstance> instances);
        void InitializeWithProgress(IList<ModelInstance> instances);

        bool IsCancel { get; }
        void Cancel();

        void StartWork(Action<int, int, string> action);

        void MatchMethodSwl();

        void Export(IDbOperator dbOperator);
        void Import(IDbOperator dbOperator);

        /// <summary>
        /// Unlike the method item summary, both overloads take concrete Dictionary and List types,
        /// so a caller holding an IList or IDictionary must convert first.
        /// </summary>
        void SetFilter(Dictionary<string, IDictionary<string, IList<string>>> filter, List<string> mfList);
        void SetFilter(List<string> mLdList, List<string> mFhList, List<string> mDsList, List<string> mName);

        List<RealWorkModelCollection> GetAllRealWorks();
        List<RealWorkModelCollection> GetRealWorks(Guid id);
        List<RealWorkModelCollection> GetCurrentRealWorks();
        List<RealWorkModelCollection> GetCurrentNonZeroRealWorks();

        void Clear();
    }
}
