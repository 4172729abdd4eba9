/*
 * Holds one shared, in-memory list of check results and hands out new, empty result objects for
 * callers to fill and add. The public property and the private field refer to the same list, so
 * Clear empties what every holder of that property sees.
 */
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
            this.CheckResultDatas = this.checkResultDatas;
        }

        public IList<CheckResultData> CheckResultDatas { get; private set; }

        public void Clear()
        {
            this.checkResultDatas.Clear();
        }

        /// <summary>
        /// A new check result, with no related elements yet; the caller adds it to CheckResultDatas.
        /// </summary>
        public CheckResultData CreateCheckResultData()
        {
            // Starting with an empty list lets callers add related ids without a null check.
            return new CheckResultData { RelatedEleUniqueIds = new List<string>() };
        }
    }
}
