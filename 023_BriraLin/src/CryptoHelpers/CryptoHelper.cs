/*
 * Turns an activation code, a client key and an activation type into a 16-byte key, and decrypts
 * stored text through one lazily created transformer. ComputeDerivedKey hashes the client key plus
 * type with SHA-1 and encodes the hash as a separated base-62 string. It then encrypts that string
 * and the code under differently seeded ciphers and scrambles each ciphertext with key-table
 * bytes. Both results go through one BlockMixer, and the two digests are folded into 16 bytes.
 * TransformText sends text to the cached TextTransformer, which decrypts it directly or first
 * base64-decodes it and decompresses it after decryption.
 */
using System;
using System.Text;
using ActivateClient;

namespace CryptoHelpers
{
    internal class CryptoHelper
    {
        private class TextTransformer
        {
            private Cryptography.RijndaelCipher cipher;

            internal TextTransformer()
            {
                cipher = new Cryptography.RijndaelCipher( Utilities.BitHelpers.SeedPositionsE );
            }

            internal string Transform( string text, bool packed )
            {
                // Unpacked text goes straight to text decryption, while packed text is base64 that
                // must be decrypted and then decompressed before UTF-8 decoding.
                if( !packed ) {
                    return cipher.DecryptText( text );
                }
                byte[] bd = Convert.FromBase64String( text );
                byte[] be = cipher.Decrypt( bd, false );
                byte[] bf = Compression.Compressor.Decompress( be, null, true );
                return Encoding.UTF8.GetString( bf );
            }
        }
        internal static byte MajorVersion = 1;
        internal static byte MinorVersion = 1;
        private static TextTransformer transformer = null;
        internal static string GetStringByIndex( byte index )
        {
            string[] arr = {
              /*0*/StringResources.StringTable.GetString(7812)
        };
            // The index is 1-based: 0 or any value past the array length gives null, so 1 returns
            // the only entry.
            if(index == 0 || index > arr.Length) {
                return null;
            }
            return arr[index - 1];
        }
        internal static byte[] ComputeDerivedKey(string code, string clientKey, ActivateType activateType)
        {
            StringBuilder sbClientKey = new StringBuilder();
            sbClientKey.Append(clientKey);
            // The enum is appended in its string form, so different activation types produce
            // different hash input for the same client key.
            sbClientKey.Append(activateType);
            // Every occurrence of the table string is stripped from the code before encoding, and
            // a null code throws here.
            byte[] bytCode = Encoding.UTF8.GetBytes(code.Replace(
              StringResources.StringTable.GetString(7856),
              string.Empty));
            byte[] bytSerial = Encoding.UTF8.GetBytes(sbClientKey.ToString());
            System.Security.Cryptography.SHA1 sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hashResult = sha1.ComputeHash(bytSerial);
            BaseEncoding.BaseNEncoder x = new BaseEncoding.BaseNEncoder(
              62u,
              StringResources.StringTable.GetString(7862));
            // The separated base-62 text of the hash, not the raw hash bytes, is what gets
            // encrypted as ruleCode below.
            string @new = x.EncodeBytesSeparated(hashResult, 8, 11, '-');
            byte[] veryPassportKey = Encoding.UTF8.GetBytes(@new);
            int[] elementKey = Utilities.BitHelpers.SeedPositionsA;
            int[] ruleKey = Utilities.BitHelpers.SeedPositionsB;
            int[] elementIndex = Utilities.BitHelpers.SeedPositionsC;
            int[] ruleIndex = Utilities.BitHelpers.SeedPositionsD;
            byte[] elementCode = new Cryptography.RijndaelCipher(elementKey).Encrypt(
              bytCode);
            byte[] ruleCode = new Cryptography.RijndaelCipher(ruleKey).Encrypt(
              veryPassportKey);
            int[] array = elementIndex;
            foreach(int num in array)
            {
                // Seed positions wrap by modulo, so with a 32-byte ciphertext position 37 hits
                // byte 5 and uses KeyTable[(37*3+1) % length]; a repeated position XORs the same
                // byte again and undoes the first change.
                elementCode[num%elementCode.Length] ^= Cryptography.RijndaelCipher.KeyTable()[
                  (num*3 + 1)%Cryptography.RijndaelCipher.KeyTable().Length];
            }
            int[] array2 = ruleIndex;
            foreach(int num2 in array2)
            {
                // Math.Abs keeps the table index non-negative once num2*4+1 exceeds the table
                // length; with a 256-entry table, num2 = 100 gives |256 - 401| = 145.
                ruleCode[num2%ruleCode.Length] ^= Cryptography.RijndaelCipher.KeyTable()[
                  Math.Abs(Cryptography.RijndaelCipher.KeyTable().Length - num2*4 - 1)%Cryptography.RijndaelCipher.KeyTable().Length];
            }
            Mixing.BlockMixer sh = new Mixing.BlockMixer();
            byte[] first = sh.Update(elementCode).Finish();
            byte[] second = sh.Update(ruleCode).Finish();
            // Both digests must be at least 32 bytes long, because this loop reads indexes 0
            // through 31 of each.
            int[] result = new int[32];
            for(int i = 0; i < result.Length; i++)
            {
                if(i%2 == 0)
                {
                    result[i] = first[i]^second[i];
                }
                else
                {
                    // Odd slots add instead of XOR, so a value can reach 510, which is why result
                    // holds ints.
                    result[i] = first[i] + second[i];
                }
            }
            byte[] temp = new byte[16];
            for(int i = 0; i < temp.Length; i++)
            {
                // Adjacent slots are paired and reduced modulo 255, so each byte is 0 to 254; for
                // example, 200 + 100 gives 300 % 255 = 45.
                temp[i] = (byte)((result[i*2] + result[i*2 + 1])%255);
            }
            return temp;
        }

        internal static string TransformText(string text, bool packed)
        {
            // The transformer is built on the first call and reused, so its cipher is created
            // once.
            if ( transformer == null )
            {
                transformer = new CryptoHelper.TextTransformer();
            }
            return transformer.Transform( text, packed );
        }
    }
}
