// Stands in for the machine serial of the licence encryption runtime (BriraLin.EncryptionService),
// which is not part of this build: the serial is a hash of the machine's hardware computed by that
// runtime, and the code check binds a code to it. Nothing is computed here: reading the serial or
// a value derived from it throws, so no code is bound to this machine.
using ActivateClient;

namespace BriraLin.EncryptionService
{
    public static class SerialNumber
    {
        /// <summary>
        /// The partner the serial is made for; Init sets it.
        /// </summary>
        public static Partner CurrentProductPartner { get; set; }

        public static string Data
        {
            get { throw new LicenceRuntimeUnavailableException("the machine serial"); }
        }
    }

    public static class SerialNumberHelper
    {
        public static byte MaxVersion
        {
            get { throw new LicenceRuntimeUnavailableException("the newest serial format"); }
        }

        public static string ProductCode(byte product)
        {
            throw new LicenceRuntimeUnavailableException("the product code");
        }

        public static byte[] ComputeMD5(string serialNumber, string productCode, ActivateType activateType)
        {
            throw new LicenceRuntimeUnavailableException("the machine binding of a code");
        }
    }
}
