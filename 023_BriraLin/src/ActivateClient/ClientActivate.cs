/*
 * Decodes and checks activation codes against this machine's serial, and reads timestamps from the
 * install folder. Init must succeed first: it stores the product, version, folder and partner that
 * DoActive, GetInstallTime and GetNewestTime check or use, and the partner feeds MachineSerial,
 * which builds its serial once and caches it. DoActive turns the code text into bytes, decrypts
 * them with one RsaCipher, splits off a trailing signature checked with a second key, then walks
 * the payload field by field with a running offset. IndexesToString and IndexesFromString are a
 * matched pair for packing a list of integer indexes into base-62 text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using CryptoHelpers;
using Utilities;
using RsaWrapper;
using BaseEncoding;
using MachineFingerprint;

namespace ActivateClient
{
    public static class ClientActivate
    {
        public static string GetSerialNumber()
        {
            return MachineSerial.GetMachineSerial();
        }

        /// <summary>
        ///     激活。抛异常的情况表示未获取到有效的授权码
        /// </summary>
        /// <param name="code">授权码</param>
        public static ActivateData DoActive(string code)
        {
            if (Product == Products.None)
                throw new Exception("invalid");

            // Decodes with parameters 11 and 8, the reverse of the EncodeBytes(…, 8, 11) call in
            // IndexesToString; the result must be at least 256 bytes and a whole multiple of 128,
            // so 384 passes while 300 or 128 return null.
            BaseNEncoder bb = new BaseNEncoder(62, null);
            byte[] bd = bb.DecodeText(code, 11, 8);
            if (bd.Length < 256 || bd.Length % 128 != 0)
                return null;

            using (RsaCipher be = new RsaCipher("ClientBase64Cipher"))
            {
                using (RsaCipher bf = new RsaCipher("RSA_VERIFY_KEY_PLACEHOLDER"))
                {
                    byte[] bh = be.DecryptBytes(bd, null, 0);
                    // Signature length in bytes is the verify key size divided by 8, so a 1024-bit
                    // key gives 128; the decrypted block is payload followed by exactly that many
                    // signature bytes, and there must be at least one payload byte.
                    int pf = bf.Provider().KeySize / 8;
                    if (bh.Length <= pf)
                        return null;
                    byte[] db = new byte[bh.Length - pf];
                    byte[] fb = new byte[pf];
                    Array.Copy(bh, db, db.Length);
                    Array.Copy(bh, db.Length, fb, 0, fb.Length);
                    // SHA-1 signature check over the payload only; a mismatch returns null rather
                    // than throwing, since only a missing Init and a too-new leading byte throw
                    // here.
                    if (!bf.Provider().VerifyData(db, new SHA1CryptoServiceProvider(), fb))
                        return null;
                    // Only this 29-byte minimum is checked before the fields are read by position;
                    // gg0 is the running offset that every read below advances.
                    if (db.Length < 29)
                        return null;

                    int pgi = 0;
                    // Header bytes: fc is compared with CryptoHelper.MajorVersion, and ff later
                    // decides whether a version byte may follow.
                    byte fc = db[pgi++], ff = db[pgi++];
                    bool hi = Convert.ToBoolean(db[pgi++]);
                    if (fc > CryptoHelper.MajorVersion)
                        throw new Exception("invalid productid");

                    byte[] ijl = db;
                    int gg0 = pgi;
                    // These 16 bytes must equal the key derived from this machine's upper-cased
                    // serial, the product's string and the activation type, which ties a code to
                    // one machine; any byte difference returns null.
                    byte[] gg1 = new byte[16];
                    Buffer.BlockCopy(ijl, gg0, gg1, 0, gg1.Length);
                    gg0 += gg1.Length;

                    byte ppi = ijl[gg0++];
                    // Only the AutoManage product is accepted, and it must also map to a non-empty
                    // string.
                    if (ppi != (byte)Products.AutoManage)
                        return null;
                    string qq = CryptoHelper.GetStringByIndex(ppi);
                    if (string.IsNullOrEmpty(qq))
                        return null;

                    ActivateType df = (ActivateType)ijl[gg0++];
                    string m3sni = MachineSerial.GetMachineSerial().ToUpper();
                    byte[] ertgs = CryptoHelper.ComputeDerivedKey(m3sni, qq, df);
                    if (BitHelpers.CompareBytes(gg1, ertgs) != 0)
                        return null;

                    bool g3tr = Convert.ToBoolean(ijl[gg0++]);
                    // Expiry and creation are stored as 8-byte DateTime tick counts, turned into
                    // dates further down.
                    long g4t = BitConverter.ToInt64(ijl, gg0);
                    gg0 += 8;
                    long grsz43wt = BitConverter.ToInt64(ijl, gg0);
                    gg0 += 8;

                    int rygfr = BitConverter.ToInt32(ijl, gg0);
                    gg0 += 4;
                    Partner w3rg = (Partner)ijl[gg0++];
                    Partner rsnrge = (Partner)ijl[gg0++];
                    if (w3rg == Partner.None || rsnrge == Partner.None)
                        return null;
                    // Each variable field is a one-byte length followed by that many bytes, so
                    // none exceeds 255 bytes; the product bitmask, admin, company and user names
                    // must be non-empty, while the sale name may be empty.
                    int fldgele = ijl[gg0++];
                    if (fldgele == 0)
                        return null;
                    IList<int> rrththz = BitHelpers.ToBitPositions(ijl, gg0, fldgele);
                    gg0 += fldgele;
                    fldgele = ijl[gg0++];
                    if (fldgele == 0)
                        return null;
                    string zzsewewr = Encoding.UTF8.GetString(ijl, gg0, fldgele);
                    gg0 += fldgele;
                    fldgele = ijl[gg0++];
                    string cczgzs = Encoding.UTF8.GetString(ijl, gg0, fldgele);
                    gg0 += fldgele;
                    fldgele = ijl[gg0++];
                    if (fldgele == 0)
                        return null;
                    string aawrwsa = Encoding.UTF8.GetString(ijl, gg0, fldgele);
                    gg0 += fldgele;
                    fldgele = ijl[gg0++];
                    if (fldgele == 0)
                        return null;
                    string xcz3 = Encoding.UTF8.GetString(ijl, gg0, fldgele);
                    gg0 += fldgele;

                    string jdoh = string.Empty;
                    ProductVersions rzdd = ProductVersions.None;
                    // Optional tail: if the next bytes equal AllOnesMask it counts as absent;
                    // otherwise an original sale name is read and, only when ff is 2 or more, a
                    // version byte behind the same sentinel check.
                    if (BitHelpers.CompareBytesRange(ijl, gg0, BitHelpers.AllOnesMask, 0, BitHelpers.AllOnesMask.Length) != 0)
                    {
                        fldgele = ijl[gg0++];
                        if (0 < fldgele)
                        {
                            jdoh = Encoding.UTF8.GetString(ijl, gg0, fldgele);
                            gg0 += fldgele;
                        }
                        if (ff >= 2)
                        {
                            if (BitHelpers.CompareBytesRange(ijl, gg0, BitHelpers.AllOnesMask, 0, BitHelpers.AllOnesMask.Length) != 0)
                            {
                                rzdd = (ProductVersions)ijl[gg0++];
                            }
                        }
                    }

                    // A missing version defaults to Ver2015, and any value at or beyond Unknown
                    // rejects the code.
                    if (rzdd == ProductVersions.None)
                        rzdd = ProductVersions.Ver2015;

                    if (rzdd >= ProductVersions.Unknown)
                        return null;

                    DateTime expiredAt = new DateTime(g4t);
                    // Moves expiry to the last millisecond of its day, so a stored midnight
                    // becomes 23:59:59.999 of that same day.
                    expiredAt = expiredAt.AddDays(1).AddMilliseconds(-1);
                    DateTime makedAt = new DateTime(grsz43wt);

                    ActivateData obj = new ActivateData
                    {
                        Product = (Products)ppi,
                        ProductVersion = rzdd,
                        ActivateType = df,
                        Forever = g3tr,
                        Expired = expiredAt,
                        MakeDate = makedAt,
                        UserId = rygfr,
                        Generater = w3rg,
                        Partner = rsnrge,
                        ProductIds = rrththz ?? new List<int>(),
                        AdminName = zzsewewr,
                        SaleName = cczgzs,
                        OriginalSaleName = jdoh,
                        CompanyName = aawrwsa,
                        UserName = xcz3,
                    };
                    return obj;
                }
            }
        }

        /// <summary>
        ///     初始化客户端环境
        /// </summary>
        public static bool Init(Products product, ProductVersions version, string installFolder, Partner partner)
        {
            // On failure nothing is stored, so earlier settings stay in place.
            if (product == Products.None || !Directory.Exists(installFolder) || partner == Partner.None)
                return false;
            Product = product;
            InstallFolder = installFolder;
            ProductVersion = version;
            MachineSerial.ActivePartner = partner;
            return true;
        }

        internal static DateTime? CachedInstallTime;
        public static DateTime GetInstallTime()
        {
            if (Product == Products.None)
                throw new Exception("invalid");

            // Computed once and cached, so files changed after the first call are not seen.
            if (CachedInstallTime != null)
                return CachedInstallTime.Value;
            // Result is the latest write time of any .exe under the folder, searched recursively,
            // but never earlier than this fixed floor date.
            DateTime newest = new DateTime(2015, 6, 2);
            string[] names = Directory.GetFiles(InstallFolder, "*.exe", SearchOption.AllDirectories);
            foreach (var e in names)
            {
                var info = new FileInfo(e);
                if (info.LastWriteTime > newest)
                    newest = info.LastWriteTime;
            }
            CachedInstallTime = newest;
            return newest;
        }

        internal static DateTime? CachedNewestTime;
        public static DateTime GetNewestTime()
        {
            if (Product == Products.None)
                throw new Exception("invalid");

            if (CachedNewestTime != null)
                return CachedNewestTime.Value;
            // Unlike GetInstallTime, scans every file and takes the latest of write, access and
            // creation times, also never earlier than the floor date.
            DateTime newest = new DateTime(2015, 6, 2);
            string[] names = Directory.GetFiles(InstallFolder, "*.*", SearchOption.AllDirectories);
            foreach (var e in names)
            {
                var info = new FileInfo(e);
                if (info.LastWriteTime > newest)
                    newest = info.LastWriteTime;
                if (info.LastAccessTime > newest)
                    newest = info.LastAccessTime;
                if (info.CreationTime > newest)
                    newest = info.CreationTime;
            }
            CachedNewestTime = newest;
            return newest;
        }

        internal static string InstallFolder;
        /// <summary>
        /// Straight pass-through to CryptoHelper.Decrypt.
        /// </summary>
        public static string Dencrypt(string data, bool zip)
        {
            return CryptoHelper.Decrypt(data, zip);
        }

        internal static Products Product;
        internal static ProductVersions ProductVersion;
        public static string IndexesToString(IList<int> indexes)
        {
            List<byte> ret = new List<byte>();
            byte[] buffer = BitHelpers.ToBitMask(indexes);

            // Prepends the bitmask length as one byte; the cast keeps only the low 8 bits, so the
            // format holds masks of up to 255 bytes.
            ret.Add((byte)buffer.Length);
            ret.AddRange(buffer);

            BaseNEncoder bb = new BaseNEncoder(62, null);
            return bb.EncodeBytes(ret.ToArray(), 8, 11);
        }

        /// <summary>
        /// Reads the length byte, then turns that many mask bytes back into positions, the same
        /// layout DoActive uses for product IDs.
        /// </summary>
        public static IList<int> IndexesFromString(string str)
        {
            BaseNEncoder bb = new BaseNEncoder(62, null);
            var buffer = bb.DecodeText(str, 11, 8);
            int i = 0;
            int a = buffer[i++];
            return BitHelpers.ToBitPositions(buffer, i, a);
        }
    }
}
