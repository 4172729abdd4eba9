// Stand-in for the cost program (造价) that the take-off add-in (工程量) starts through GclZaojiaAPI: the cost
// program's IGclApplication, which the add-in creates from the setting ZaoJia.config. The cost program is another
// program and is not rebuilt here. This one keeps the take-off session the add-in hands it and answers with a plain
// session (ZaojiaSession) that records what the add-in registers. No licence is asked for or passed.
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.GclZaojiaAPI.Zaojia;

namespace ZaojiaHost
{
    public class GclApplication : IGclApplication
    {
        /// <summary>
        /// The take-off session handed over at the last start; null before a start and after the shutdown.
        /// </summary>
        public IGclSession GclSession { get; private set; }

        /// <summary>
        /// The session answered at the last start.
        /// </summary>
        public ZaojiaSession Session { get; private set; }

        public IZaojiaSession OnStartup(IGclSession session)
        {
            GclSession = session;
            Session = new ZaojiaSession(session);
            return Session;
        }

        public void OnShutdown()
        {
            if (Session != null)
            {
                Session.OnShutdown();
            }
            GclSession = null;
        }

        /// <summary>
        /// A session bound to no take-off session: it answers TestConnect and holds nothing.
        /// </summary>
        public IZaojiaSession TestZaojiaSession()
        {
            return new ZaojiaSession(null);
        }
    }
}
