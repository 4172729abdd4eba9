using System;

using AccessControl;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.DB.Measure;

namespace BriraLin.RAC.Impl.DataManager.MeasureManager {
    public class ProjMeasureManager : IProjMeasureManager {
        /// <summary>
        /// Same measure-right check as the item manager; without it construction throws.
        /// </summary>
        internal ProjMeasureManager() {
            var aclManager = ObjectProvider.Get<IAclManager>(AclService.EntryId);
            if (!aclManager.Check(AclService.MeasureKey))
                throw new ApplicationException();
        }

        public ProjectMeasure Measure { get; private set; }

        /// <summary>
        /// Always reports success and leaves Measure untouched.
        /// </summary>
        public bool Add(int measureItemId) {
            return true;
        }

        public bool Delete(int measureItemId) {
            return true;
        }

        public void Clear() {
        }
    }
}
