/*
 * OnStartup takes an IGclSession and returns an IZaojiaSession; OnShutdown takes no arguments.
 */
using BriraLin.GclZaojiaAPI.Gcl;

namespace BriraLin.GclZaojiaAPI.Zaojia
{
    public interface IGclApplication
    {
        IZaojiaSession OnStartup(IGclSession session);
        void OnShutdown();
        IZaojiaSession TestZaojiaSession();
    }
}
