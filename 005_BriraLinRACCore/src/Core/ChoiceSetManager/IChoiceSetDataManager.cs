/*
 * Keeps a list of choice set data, makes new entries and finds one by a key together with a
 * calculation method.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.ChoiceSet;

namespace BriraLin.RAC.Core.Core.ChoiceSetManager
{
    public interface IChoiceSetDataManager
    {
        IList<ChoiceSetData> ChoiceSetDatas { get; }

        ChoiceSetData CreateChoiceSetData();

        void Clear();

        ChoiceSetData GetChoiceSetData(string key, string CalMethod);
    }
}
