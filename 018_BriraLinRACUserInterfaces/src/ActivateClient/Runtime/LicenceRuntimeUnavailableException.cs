// Part of the stand-in for the licence encryption runtime that ClientActivate rests on (namespace
// BriraLin.EncryptionService: the encrypted strings with the RSA keys, the code codec, the machine
// serial). That runtime is not part of this build and nothing of it is decoded or rebuilt here:
// every member that would decrypt, decode, hash or read a hidden value throws this exception, so a
// licence check that rests on it is refused.
using System;

namespace BriraLin.EncryptionService
{
    public class LicenceRuntimeUnavailableException : NotSupportedException
    {
        public LicenceRuntimeUnavailableException(string member)
            : base("The licence encryption runtime is not available: " + member + " can't be computed here.")
        {
        }
    }
}
