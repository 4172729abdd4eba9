/*
 * Keeps the measure item ids that make up the project measure, and refuses construction without
 * the measure permission.
 */
using System;

using AccessControl;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.MeasureManager;
using BriraLin.RAC.Core.DB.Measure;

namespace BriraLin.RAC.Impl.DataManager.MeasureManager {
    public class ProjMeasureManager : IProjMeasureManager {
        internal ProjMeasureManager() {
            var aclManager = ObjectProvider.Get<IAclManager>(AclService.EntryId);
            if (!aclManager.Check(AclService.MeasureKey))
                throw new ApplicationException();
            Measure = new ProjectMeasure();
        }

        public ProjectMeasure Measure { get; private set; }

        /// <summary>
        /// The measure item's id joins the measure's ids; false when it is there already.
        /// </summary>
        public bool Add(int measureItemId) {
            // This check keeps each id at most once, so Delete removes an id completely with a
            // single Remove call.
            if (Measure.Indexes.Contains(measureItemId))
                return false;
            Measure.Indexes.Add(measureItemId);
            return true;
        }

        public bool Delete(int measureItemId) {
            // Returns false when the id was absent, leaving Indexes unchanged.
            return Measure.Indexes.Remove(measureItemId);
        }

        public void Clear() {
            Measure.Indexes.Clear();
        }
    }
}
