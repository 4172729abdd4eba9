/*
 * Keyed hash contract that also exposes its underlying .NET HMAC object.
 */
using el;
using en;
using System.Security.Cryptography;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle
{
    internal interface IHmacHash : en.alo, IHash, dt.aku
    {
        HMAC GetHmac();
    }
}
