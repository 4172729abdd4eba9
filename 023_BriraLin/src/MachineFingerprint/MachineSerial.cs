/*
 * Builds a machine serial from WMI hardware and OS properties plus the partner set by
 * ClientActivate.Init. The collected text and the serial are each computed once and kept in static
 * fields, so ActivePartner must be set before the first GetMachineSerial call. BuildSerial hashes
 * the system text, reduces it to 25 alphabet indexes, then appends the partner's first letter and
 * an encoded check value, placing a dash after every four characters.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;

using pnhQtdwF1ysLxGyCJIm;
using BJkaxBNSU196dtHBIf;
using BaseEncoding;
using JQunxEw20a9egxR11d9;

namespace MachineFingerprint
{
    internal static class MachineSerial
    {
        private static string cachedSystemInfo;
        internal static string GetSystemInfo()
        {
            if (cachedSystemInfo == null)
                cachedSystemInfo = CollectSystemInfo();
            return cachedSystemInfo;
        }

        private static string cachedSerial;
        internal static string GetMachineSerial()
        {
            if (cachedSerial == null)
                cachedSerial = BuildSerial();
            return cachedSerial;
        }

        internal static ActivateClient.Partner ActivePartner;
        private static string BuildSerial()
        {
            // The empty string is not null, so it is cached and a partner set later will not
            // rebuild the serial.
            if (ActivePartner == ActivateClient.Partner.None)
                return string.Empty;

            BlockMixer bf = new BlockMixer();
            byte[] be = Encoding.UTF8.GetBytes(GetSystemInfo());
            BinaryResult bd = bf.ComputeHash(be);
            // Hash bytes as an upper-case hex string without separators.
            string bc = BitConverter.ToString(bd.ToArray()).Replace("-", "");
            BaseNEncoder bb = new BaseNEncoder(34, "AC8B0Q4VKWHN9DBMUFZG2SPTYR65137");
            string bg = bb.Alphabet;

            byte[] bh = new byte[25];
            // Each value sums the character codes of three consecutive hex characters, wrapping at
            // the end of bc, keeps the low 8 bits, then takes the remainder by bg.Length, so it is
            // always a valid index into bg; 'A','B','C' sum to 198 before the remainder.
            for (int i = 0, j = 0; i < bh.Length; ++i, j += 3)
                bh[i] = (byte)((byte)(bc[j % bc.Length] + bc[(j + 1) % bc.Length] + bc[(j + 2) % bc.Length]) % bg.Length);

            SeedMixer c3 = new SeedMixer();
            // Partner letter is the first character of the enum name and is mixed into the check
            // value with the 25 indexes.
            char pf = ActivePartner.ToString()[0];
            c3.Reset();
            c3.AddBytes(bh);
            c3.AddChar(pf);
            BinaryResult buf = c3.Compute();
            string mu = bb.EncodeBytes(buf.ToArray(), 4, 7);

            StringBuilder sb = new StringBuilder();
            // j2 counts characters written, and a dash goes in before every fourth one, giving
            // groups like XXXX-XXXX; the output is the 25 index characters, the partner letter,
            // then mu from its second character on.
            int j2 = 0;
            for (int i = 0; i < bh.Length; ++i)
            {
                if (j2 > 0 && j2 % 4 == 0)
                    sb.Append('-');
                sb.Append(bg[bh[i]]);
                ++j2;
            }
            if (j2 > 0 && j2 % 4 == 0)
                sb.Append('-');
            sb.Append(pf);
            ++j2;
            for (int i = 1; i < mu.Length; ++i)
            {
                if (j2 > 0 && j2 % 4 == 0)
                    sb.Append('-');
                sb.Append(mu[i]);
                ++j2;
            }

            return sb.ToString();
        }

        private static string CollectSystemInfo()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            AddNetworkInfo(dic);
            AddDiskInfo(dic);
            AddProcessorInfo(dic);
            AddOperatingSystemInfo(dic);

            // Throws only when all four WMI readers added nothing.
            if (dic.Count == 0)
                throw new Exception("too few info");
            // A fixed prefix, then each collected value trimmed and joined with pipes; keys are
            // not included, and the final TrimEnd drops trailing pipes left by empty values.
            StringBuilder sb = new StringBuilder("Win|BD|R|HW|CPU|BB");
            foreach (var pair in dic)
                sb.AppendFormat("|{0}", pair.Value.Trim());
            return sb.ToString().TrimEnd(new char[] { '|' });
        }

        /// <summary>
        /// Each reader takes only the first instance; any exception, such as a null property on
        /// ToString, is swallowed, and a key set before the failure stays in the dictionary.
        /// </summary>
        private static void AddNetworkInfo(IDictionary<string, string> info)
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                {
                    using (ManagementObjectCollection mo = mc.GetInstances())
                    {
                        foreach (ManagementObject mi in mo)
                        {
                            info["R"] = mi["MACAddress"].ToString();
                            info["DQAy"] = mi["SettingID"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        private static void AddDiskInfo(IDictionary<string, string> info)
        {
            try
            {
                using (ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia"))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        info["BB"] = item["SerialNumber"].ToString();
                        info["RLjEAA"] = item["Tag"].ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        private static void AddProcessorInfo(IDictionary<string, string> info)
        {
            try
            {
                using (ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
                {
                    foreach (ManagementObject item in searcher.Get())
                    {
                        info["CPU"] = item["ProcessorId"].ToString();
                        info["PCg"] = item["SerialNumber"].ToString();
                        break;
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }

        private static void AddOperatingSystemInfo(IDictionary<string, string> info)
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_OperatingSystem"))
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            info["HW"] = mo["SerialNumber"].ToString();
                            info["Win"] = mo["Caption"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
        }
    }
}
