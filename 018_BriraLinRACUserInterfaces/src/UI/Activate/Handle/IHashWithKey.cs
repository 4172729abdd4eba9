/*
 * Hash contract extended with a settable key and an optional key length.
 */
using dt;
using ez;

namespace BriraLin.RAC.UserInterfaces.UI.Activate.Handle
{
    internal interface IHashWithKey : IHash
    {
        byte[] Key { get; set; }

        int? KeyLength { get; }
    }
}
