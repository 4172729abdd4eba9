/*
 * Builds and handles activation data. GetActivateCode joins hardware identifiers, registration
 * limits, expiry and product details into one dash-separated string framed by random letters from
 * GetRndStr. ReadRegKey loads the raw bytes of an activation or expansion file from disk.
 * BytesToString renders bytes as grouped hex text, optionally scrambled by XOR.
 */
using System.Linq;
using System.Text;
using System;
using System.IO;
using Microsoft.Win32;

namespace dm
{
    class ActivationUtility
    {
        //the max number register machine
        internal static byte ntTime = 10;

        //the number computer have been register
        internal static byte ntUsedTime = 0;

        static object ioSync = new object();

        /// <summary>
        /// Nine parts are appended in a fixed order, each followed by a dash, so the core always
        /// ends in '-'. Five random letters from a–e are then added on each side, giving 10
        /// characters beyond the core.
        /// </summary>
        internal static string GetActivateCode(dl.SerialGenerator PrivateKEYInformation, 
            object objBoardSerial, object objCPUID, object objMACAddress,
            ActivateClient.Partner partnerName,ActivateClient.Products productName, ActivateClient.ProductVersions productVersion)
        {
            StringBuilder sSerialNumber = new StringBuilder();
            IpRange gs_IpRange = new IpRange(null);
            string sIpStr = gs_IpRange.ToString(PrivateKEYInformation.CommonRegisterTimesIP);
            string sExpireTime = PrivateKEYInformation.ExpirationDate;

            sSerialNumber.Append(objBoardSerial);
            sSerialNumber.Append("-");

            sSerialNumber.Append(objCPUID);
            sSerialNumber.Append("-");

            sSerialNumber.Append(objMACAddress);
            sSerialNumber.Append("-");

            sSerialNumber.Append(PrivateKEYInformation.CommonRegisterTimes);
            sSerialNumber.Append("-");

            sSerialNumber.Append(sIpStr);
            sSerialNumber.Append("-");

            sSerialNumber.Append(sExpireTime);
            sSerialNumber.Append("-");

            sSerialNumber.Append(partnerName);
            sSerialNumber.Append("-");

            sSerialNumber.Append(productName);
            sSerialNumber.Append("-");

            sSerialNumber.Append(productVersion);
            sSerialNumber.Append("-");
           
            string ret = sSerialNumber.ToString();

            string sStart = GetRndStr(5);
            string sEnd = GetRndStr(5);
            return sStart + ret + sEnd;
        }

        /// <summary>
        /// Draws count offsets in [0, scope) from startart. A null scope defaults to 26. Any
        /// non-null scope must be a boxed int, or the unboxing cast throws.
        /// </summary>
        private static void rndChar(char startart, object scope, ref int count)
        {
            if (scope == null)
            {
                scope = 26;
            }

            System.Random random = new Random();

            for (int i = 0; i < count; i++)
            {
                int abc = random.Next(0, (int)scope);
                //得到字符
                char tmp = (char)(startart + abc);
            }
        }

        /// <summary>
        /// Builds the path by plain concatenation of KeyPath, KeyName and an extension chosen by
        /// actType: ".actd" for Register, ".code" for Expanded. Any other type leaves the name
        /// empty, so File.Exists fails. A missing file returns the one-element array {0} rather
        /// than null or an empty array.
        /// </summary>
        internal static byte[] ReadRegKey(object KeyPath, object KeyName, ActivateClient.ActivateType actType)
        {
            System.Array vtValues = null;
            string ActivateFileName = string.Empty;
            byte[] bytesInKey = { 0 };

            if (actType == ActivateClient.ActivateType.Register)
            {
                ActivateFileName = (KeyPath.ToString() + KeyName + ".actd");
            }
            else if (actType == ActivateClient.ActivateType.Expanded)
            {
                ActivateFileName = (KeyPath.ToString() + KeyName + ".code");
            }

            //The flag indicating whether there is a file
            if (System.IO.File.Exists(ActivateFileName))
            {
                //Open the ActivateFile
                FileStream HardwareRegDataFile = new FileStream(ActivateFileName, FileMode.Open);

                //Read and save information in ActivateFile
                byte[] HardwareRegData = new byte[HardwareRegDataFile.Length];
                HardwareRegDataFile.Read(HardwareRegData, 0, HardwareRegData.Length);

                //Close
                HardwareRegDataFile.Close();

                vtValues = (System.Array)HardwareRegData;
                //if empty,file is wrong 
                if (vtValues == null)
                {
                    return bytesInKey;
                }

                bytesInKey = (byte[])vtValues;
            }

            return bytesInKey;
        }

        internal static string BytesToString(object strBytes, bool secure)
        {
            //HexValue:A2A0564F8101221EAF0D1B6D321EB08EC68198F951266D...
            StringBuilder sb = new StringBuilder(512);

            // strBytes must be a byte array; any other type makes this cast throw, and null throws
            // when Length is read.
            byte[] nbytes = (byte[])strBytes;
            // 将byte数组转换为16进制字符并加入到SB中～
            for (int i = 0; i < nbytes.Length; i++)
            {
                // Separators go before byte i, never before the first. A line break comes every 16
                // bytes (32 hex digits) and otherwise a space every 4 bytes, so each line holds
                // four groups of eight digits.
                if (i != 0)
                {
                    // 每16个字符换行...
                    if (i % 16 == 0)
                    {
                        sb.Append("\r\n");
                    }
                    else
                    {
                        // 每4个字符空一格...
                        if (i % 4 == 0)
                        {
                            sb.Append(" ");
                        }
                    }
                }
                // X2 always yields two uppercase digits, which the secure branch indexes. Odd
                // bytes XOR the first digit with 0x05 and the second with 0x0a, and even bytes the
                // reverse, so 0xA2 at index 0 becomes "K7".
                string sHex = nbytes[i].ToString("X2");
                // 加密时对每个16进制字符按位异或
                if (secure)
                {
                    // 按位异或操作
                    if ((i % 2) == 1) { sb.Append(((char)(((byte)sHex[0]) ^ 0x05))); }
                    else { sb.Append(((char)(((byte)sHex[0]) ^ 0x0a))); }
                    if ((i % 2) == 0) { sb.Append(((char)(((byte)sHex[1]) ^ 0x05))); }
                    else { sb.Append(((char)(((byte)sHex[1]) ^ 0x0a))); }
                }
                else
                {
                    sb.Append(sHex[0]);
                    sb.Append(sHex[1]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills eka with the first count letters from 'a', then picks count of them at random,
        /// with repeats allowed. For count 5 the result is five letters from a–e, and count 0
        /// returns an empty string.
        /// </summary>
        internal static string GetRndStr(byte count)
        {
            string ret = "";

            char[] eka = new Char[count];

            for (int i = 0; i < count; i++)
            {
                eka[i] = (char)('a' + i);
            }

            Random rnd = new Random();

            for (int i = 0; i < count; i++)
            {
                int r = rnd.Next(97, 97 + count);
                ret += eka[r - 97];
            }
            return ret;
        }
    }
}
