using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ModelCheckManager;
using BriraLin.RAC.Core.DB.ModelCheck;

namespace BriraLin.RAC.Impl.DataManager.ModelCheckManager
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICheckResultDataManager))]
    public class CheckResultDataManager : ICheckResultDataManager
    {
        private IList<CheckResultData> checkResultDatas;

        internal CheckResultDataManager()
        {
            this.checkResultDatas = new List<CheckResultData>();
            // The property exposes the same list as the field, so Clear empties what callers hold.
            this.CheckResultDatas = this.checkResultDatas;
        }

        public IList<CheckResultData> CheckResultDatas { get; private set; }

        public void Clear()
        {
            this.checkResultDatas.Clear();
        }

        /// <summary>
        /// Swaps in a fresh list, so lists fetched earlier from CheckResultDatas keep the old
        /// records and no longer follow Clear.
        /// </summary>
        public CheckResultData CreateCheckResultData()
        {
            this.checkResultDatas = new List<CheckResultData>();
            this.CheckResultDatas = this.checkResultDatas;
            return new CheckResultData();
        }
    }
}
