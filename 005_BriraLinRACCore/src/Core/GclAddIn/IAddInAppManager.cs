/*
 * Exposes the Gcl and Zaojia sessions, Zaojia's installed, connectable and connected flags, and
 * calls to start it, which returns a bool, and to shut it down.
 */
using BriraLin.GclZaojiaAPI.Gcl;
using BriraLin.GclZaojiaAPI.Zaojia;

namespace BriraLin.RAC.Core.Core.GclAddIn
{
    public enum AddInType
    {
        ZaoJia
    }
    public interface IAddInAppManager
    {
        IGclSession GclSession { get; }
        IZaojiaSession ZaoJiaSession { get; }
        bool ZaoJiaIsInstalled { get; }
        bool ZaoJiaCanBeConnected { get; }
        bool ZaoJiaIsConnected { get; }

        bool StartupZaoJia();
        void ShutdownZaoJia();
    }
}
