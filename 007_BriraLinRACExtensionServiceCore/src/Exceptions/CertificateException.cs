using System;

namespace BriraLin.RAC.ExtensionService.Core.Exceptions
{
    /// <summary>
    /// The secure channel to the service could not be set up (certificate or TLS negotiation).
    /// </summary>
    public class CertificateException : Exception
    {
        public CertificateException(string message)
            : base(message)
        {
        }
    }
}
