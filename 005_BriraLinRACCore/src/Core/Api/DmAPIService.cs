using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.CalDbManager;

namespace BriraLin.RAC.Core.Api
{
    /// <summary>
    /// The data-management API the pickers ask for the rule databases (Fj: the rule databases of the
    /// add-in's container).
    /// </summary>
    public class DmAPIService
    {
        private static readonly DmAPIService instance = new DmAPIService();

        public static DmAPIService Instance
        {
            get { return instance; }
        }

        public DmAPIService Service
        {
            get { return this; }
        }

        /// <summary>
        /// The rule databases loaded (none before they are).
        /// </summary>
        public List<CalDbData> GetAllFjCalDb()
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<ICalDbDataManager>();
            return manager == null || manager.CalDbDataCollection == null ? new List<CalDbData>() : manager.CalDbDataCollection.ToList();
        }
    }
}
