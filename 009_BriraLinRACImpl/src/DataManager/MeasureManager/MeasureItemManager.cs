/*
 * Holds the measure items as one shared MEF export of IMeasureItemManager, and is created only
 * when the caller holds the measure permission. Items are found by Tybh or Id. After Clear sets
 * the list to null, lookups return null and ChangeIsOutput does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using AccessControl;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.DB.Measure;

namespace BriraLin.RAC.Impl.DataManager.MeasureManager {
    [Export(typeof(IMeasureItemManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MeasureItemManager : IMeasureItemManager {
        internal MeasureItemManager() {
            var aclManager = ObjectProvider.Get<IAclManager>(AclService.EntryId);
            if (!aclManager.Check(AclService.MeasureKey))
                throw new ApplicationException();
            this.MeasureItemList = new List<MeasureItem>();
        }

        public IList<MeasureItem> MeasureItemList { get; private set; }

        public MeasureItem GetMeasureItem(string number, bool equal) {
            // With equal true, Tybh must match exactly (ordinal, case-sensitive). Otherwise any
            // Tybh containing number regardless of case matches, so "b2" finds "AB2-1". The first
            // match in list order wins.
            return this.MeasureItemList != null ? this.MeasureItemList.FirstOrDefault(measureItem => equal ? measureItem.Tybh == number : measureItem.Tybh.IndexOf(number, StringComparison.OrdinalIgnoreCase) > -1) : null;
        }

        public void Clear() {
            this.MeasureItemList = null;
        }

        public void ChangeIsOutput(int id, bool isOutput) {
            var item = this.MeasureItemList != null ? this.MeasureItemList.FirstOrDefault(measureItem => measureItem.Id == id) : null;
            if (item != null) item.IsOutput = isOutput;
        }
    }
}
