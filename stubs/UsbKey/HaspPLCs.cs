// Stand-in for the USB licence key's device library (BriraLin.BraletorHasp; no vendor source
// recalled; written from the add-in's key check, its only caller). A USB licence key can't be had
// here: no key is present, on this machine or at a key server, so no session ever opens and the
// key grants nothing. No key is made and nothing passes.
namespace BriraLin.BraletorHasp
{
    /// <summary>
    /// The licence key: a USB key plugged into this machine, or one a key server on the network
    /// serves.
    /// </summary>
    public class HaspPLCs
    {
        /// <summary>
        /// Opens a session with a licence key: the one plugged into this machine (server null or
        /// empty), else the one the key server at server:port serves. True only when a key
        /// answers; none does here.
        /// </summary>
        public bool Login(string server, int port)
        {
            return false;
        }
    }
}
