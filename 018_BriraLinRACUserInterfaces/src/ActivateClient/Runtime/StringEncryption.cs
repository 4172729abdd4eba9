// Stands in for the encrypted-string store of the licence encryption runtime (BriraLin.EncryptionService),
// which is not part of this build: it holds the hidden messages and the RSA key XML of the code
// check. Nothing is decoded and no text is put in their place: every read throws, so the code check
// that needs its keys refuses.
namespace BriraLin.EncryptionService
{
    public sealed class StringEncryption
    {
        private static readonly StringEncryption instance = new StringEncryption();

        private StringEncryption()
        {
        }

        public static StringEncryption Instance
        {
            get { return instance; }
        }

        public string DecrypyGeneralString(RACStringIdService id)
        {
            throw new LicenceRuntimeUnavailableException("the hidden message " + id);
        }

        public string DecrypyString(int propertyIndex, int id)
        {
            throw new LicenceRuntimeUnavailableException("the hidden key string " + id);
        }
    }

    /// <summary>
    /// The ids of the hidden messages ClientActivate reads; their texts live in the missing store.
    /// </summary>
    public enum RACStringIdService
    {
        TemplateNotReachable,
        ClientIsExpired
    }
}

namespace EncryptionService
{
    /// <summary>
    /// Where the RSA public keys of the code check sit in the hidden store; the store's layout is
    /// part of the missing runtime, so the index can't be read here.
    /// </summary>
    public static class Utility
    {
        public static int RSA_PUBKEY_XML_PROPERTY_INDEX
        {
            get { throw new BriraLin.EncryptionService.LicenceRuntimeUnavailableException("the key index of the hidden store"); }
        }
    }
}
