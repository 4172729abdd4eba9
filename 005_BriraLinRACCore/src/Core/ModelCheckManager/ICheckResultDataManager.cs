/*
 * Declares a store of model-check results that lists them, creates new entries and clears them.
 */
using BriraLin.RAC.Core.DB.ModelCheck;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ModelCheckManager
{
    public interface ICheckResultDataManager
    {
        IList<CheckResultData> CheckResultDatas { get; }
        CheckResultData CreateCheckResultData();
        void Clear();
    }
}
