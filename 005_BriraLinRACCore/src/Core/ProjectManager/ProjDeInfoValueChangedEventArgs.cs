/*
 * Event data for a change under the name DeName, built either with a second name (QdName) or with
 * a list of values; whichever of the two the chosen constructor does not take stays null.
 */
using System;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    public class ProjDeInfoValueChangedEventArgs : EventArgs
    {
        public ProjDeInfoValueChangedEventArgs(string qdName, string deName)
        {
            this.QdName = qdName;
            this.DeName = deName;
        }

        /// <summary>
        /// The values of an attribute category after one of them changed.
        /// </summary>
        public ProjDeInfoValueChangedEventArgs(System.Collections.Generic.IList<BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectInfoValue> values, string deName)
        {
            this.Values = values;
            this.DeName = deName;
        }

        /// <summary>
        /// Null when the event was built from qdName; the list passed in is held as is, not copied.
        /// </summary>
        public System.Collections.Generic.IList<BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectInfoValue> Values { get; private set; }

        public string QdName { get; private set; }
        public string DeName { get; private set; }
    }
}
