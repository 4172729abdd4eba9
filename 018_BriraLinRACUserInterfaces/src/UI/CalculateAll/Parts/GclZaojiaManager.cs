using System.Collections.Generic;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.GclAddIn;

namespace BriraLin.GclZaojiaAPI.Logic
{
    /// <summary>
    /// What the calculate-all dialog asks of the cost program (造价), through the add-in's link to it
    /// (IAddInAppManager).
    /// </summary>
    public class GclZaojiaManager
    {
        private static IAddInAppManager AddInAppManager
        {
            get { return MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IAddInAppManager>(); }
        }

        /// <summary>
        /// The component kinds the cost program asks quantities of: its session (IZaojiaSession) names
        /// none, so none is asked.
        /// </summary>
        public IList<string> GetComponentType()
        {
            return new List<string>();
        }

        public bool ZaojiaIsInstalled()
        {
            var manager = AddInAppManager;
            return manager != null && manager.ZaoJiaIsInstalled;
        }

        /// <summary>
        /// Hands the take-off document to the cost program (started when it isn't connected) and brings
        /// it up; false when it can't be started.
        /// </summary>
        public bool TransmitDocument()
        {
            var manager = AddInAppManager;
            if (manager == null || (!manager.ZaoJiaIsConnected && !manager.StartupZaoJia()))
            {
                return false;
            }
            manager.ZaoJiaSession.RegisterDoc();
            manager.ZaoJiaSession.ActivateZaoJia();
            return true;
        }
    }
}
