namespace BriraLin.RAC.Impl.DataManager.ChoiceSetManager
{
    using System.Linq;
    using System.Collections.Generic;
    using BriraLin.RAC.Core.Core.ChoiceSetManager;
    using BriraLin.RAC.Core.DB.ChoiceSet;

    public class ChoiceSetDataManager : IChoiceSetDataManager
    {
        public ChoiceSetDataManager()
        {
            // The project's own list; the project data service loads and saves it.
            ChoiceSetDatas = new List<ChoiceSetData>();
        }

        #region [Property]

        public IList<ChoiceSetData> ChoiceSetDatas
        {
            get;
            private set;
        }

        #endregion [Property]

        #region [IDataManager Implementation]

        public ChoiceSetData CreateChoiceSetData()
        {
            ChoiceSetData setData = new ChoiceSetData { AttachedElementIds = new List<string>() };

            // The new entry joins the shared settings list before it is returned.
            ChoiceSetDatas.Add(setData);

            return setData;
        }

        #endregion [IDataManager Implementation]

        #region [Interface Implementation]

        public void Clear()
        {
            ChoiceSetDatas.Clear();
        }

        public ChoiceSetData GetChoiceSetData(string fullPath, string uniqueId)
        {
            // Matches FullPath against fullPath; First throws InvalidOperationException when
            // nothing matches, and the first of any duplicates is returned.
            return ChoiceSetDatas.Where(setData => setData.FullPath == fullPath && setData.UniqueId == uniqueId).First();
        }

        #endregion [Interface Implementation]
    }
}
