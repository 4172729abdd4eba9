using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Measure;

namespace BriraLin.RAC.Core.Core.MeasureManager
{
    public interface IMeasureItemManager
    {
        IList<MeasureItem> MeasureItemList { get; }
        /// <summary>
        /// The second flag controls whether the returned item may be changed.
        /// </summary>
        MeasureItem GetMeasureItem(string fdwdm,bool canChange);
        void Clear();
        /// <summary>
        /// Sets whether the measure item with the id is output.
        /// </summary>
        void ChangeIsOutput(int id, bool isOutput);
    }
}
