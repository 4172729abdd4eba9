/*
 * Checks activation codes for a design-aid product and provides helpers tied to the install
 * folder. Init stores the product, version, folder and partner in static fields. DoActive,
 * GetInstallTime and GetNewestTime throw until a product other than None has been stored this way.
 * DoActive turns the text code into bytes, decrypts them with one RSA key and checks a SHA1
 * signature with a second key. It then reads a fixed-layout payload whose embedded hash must match
 * the local serial number, and returns an ActivateData or null. ActivateData.IsExpired calls
 * GetNewestTime, so file timestamps under the install folder affect expiry, and both folder scans
 * are cached in static fields after their first run.
 */
using BriraLin.EncryptionService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
namespace ActivateClient
{
    /// <summary>
    /// 激活设计辅助软件
    /// </summary>
    public static partial class ClientActivate
    {
        /// <summary>
        /// Cached result of GetInstallTime; null until the first call and never reset by the code
        /// here, so later file changes are not seen.
        /// </summary>
        private static DateTime? m_nativeWriteTime = null;
        /// <summary>
        /// Cached result of GetNewestTime, filled on first call and then returned unchanged for the
        /// rest of the process.
        /// </summary>
        private static DateTime? m_nativeAllWriteTime = null;
        /// <summary>
        /// Set by either Init overload; while it is empty Dencrypt returns an empty string.
        /// </summary>
        private static string m_installFolder = String.Empty;
        /// <summary>
        /// Stays None until Init(Products, ...) succeeds; DoActive, GetInstallTime and
        /// GetNewestTime throw while it is None.
        /// </summary>
        private static Products m_currProduct = Products.None;
        private static ProductVersions m_currProductVersion = ProductVersions.None;

        /// <summary>
        /// 获取产品序列号
        /// </summary>
        /// <returns>产品序列号</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSerialNumber()
        {
            // DoActive hashes the upper-cased form of this same value, so a code only verifies
            // against the serial number it was made for.
            return SerialNumber.Data;
        }

        /// <summary>
        /// 针对某个产品, 执行校验
        /// </summary>
        /// <param name="code">激活码</param>
        /// <returns>如果激活码有效, 返回ActivateData数据对象; 无效则返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ActivateData DoActive(string code)
        {
            // Guard shared with the two time methods: calling before Init(Products, ...) throws
            // instead of returning null.
            if (m_currProduct == Products.None)
            {
                throw new Exception(StringEncryption.Instance.DecrypyGeneralString(RACStringIdService.TemplateNotReachable));
            }
            // Decodes with the same arguments as IndexesFromString; IndexesToString encodes with
            // the two counts swapped.
            Base35And10Encryption encryption = new Base35And10Encryption(62u, null);
            byte[] array = encryption.DecryptString(code, 11, 8);
            // The decoded block must be at least 256 bytes and a multiple of 128: 384 passes, 300
            // and 128 return null before any RSA work.
            if (array.Length < 256 || array.Length % 128 != 0)
            {
                return null;
            }
            // Two cryptors built from strings fetched by index: the first decrypts the block, the
            // second verifies the signature; both are disposed by the using blocks.
            using (RsaCryptor rSACng = new RsaCryptor(StringEncryption.Instance.DecrypyString(EncryptionService.Utility.RSA_PUBKEY_XML_PROPERTY_INDEX, 248)))
            {
                using (RsaCryptor rSACng2 = new RsaCryptor(StringEncryption.Instance.DecrypyString(EncryptionService.Utility.RSA_PUBKEY_XML_PROPERTY_INDEX, 245)))
                {
                    byte[] array2 = rSACng.Decrypt(array, null, 0);
                    // Signature length in bytes from the verifying key size, e.g. a 1024-bit key
                    // gives 128.
                    int num = rSACng2.GetProvider().KeySize / 8;
                    // There must be at least one payload byte in front of the signature.
                    if (array2.Length <= num)
                    {
                        return null;
                    }
                    // Payload first, signature last: a 200-byte plaintext with a 128-byte
                    // signature gives a 72-byte payload and the last 128 bytes as signature.
                    byte[] array3 = new byte[array2.Length - num];
                    byte[] array4 = new byte[num];
                    Array.Copy(array2, array3, array3.Length);
                    Array.Copy(array2, array3.Length, array4, 0, array4.Length);
                    // Any change to the payload or signature fails SHA1 verification and yields
                    // null.
                    if (!rSACng2.GetProvider().VerifyData(array3, new SHA1CryptoServiceProvider(), array4))
                    {
                        return null;
                    }
                    // Rejects payloads shorter than 29 bytes before field parsing begins.
                    if (array3.Length < 29)
                    {
                        return null;
                    }
                    int num2 = 0;
                    // Header bytes: b is the format version checked next, and b2 later decides
                    // whether a product version byte may be read.
                    byte b = array3[num2++];
                    byte b2 = array3[num2++];
                    byte b3 = array3[num2++];
                    // Unlike the other checks, a format newer than the client throws rather than
                    // returning null, so callers can tell the two cases apart.
                    if (b > SerialNumberHelper.MaxVersion)//当前版本暂时不支持解析该序列号
                    {
                        //用户的当前序列号版本高于客户端，客户端需要更新
                        throw new Exception(StringEncryption.Instance.DecrypyGeneralString(RACStringIdService.ClientIsExpired));
                    }
                    byte[] array5 = array3;
                    int num3 = num2;
                    // A 16-byte hash follows the three header bytes, at offsets 3 to 18.
                    byte[] array6 = new byte[16];
                    Array.Copy(array5, num3, array6, 0, array6.Length);
                    num3 += array6.Length;
                    byte b4 = array5[num3++];//当前产品
                    // Only product byte 1 is accepted, whatever product Init stored.
                    if (b4 != 1)
                    {
                        return null;
                    }
                    // The product code text is one of the inputs to the hash check below.
                    string text = SerialNumberHelper.ProductCode(b4);
                    if (String.IsNullOrEmpty(text))
                    {
                        return null;
                    }
                    ActivateType activateType = (ActivateType)array5[num3++];
                    string data = SerialNumber.Data;
                    // Recomputes the MD5 from the upper-cased serial number, product code and
                    // activation type and compares it with the embedded 16 bytes; a code made for
                    // another serial or type returns null.
                    byte[] sourceArray = SerialNumberHelper.ComputeMD5(data.ToUpper(), text, activateType);
                    if (ByteArrayUtility.Compare(array6, sourceArray) != 0)
                    {
                        return null;
                    }
                    // Forever byte: any nonzero value is true.
                    bool forever = Convert.ToBoolean(array5[num3++]);
                    // Two Int64 tick counts (expiry day, then make date) and an Int32 user id
                    // follow, advancing the cursor 8, 8 and 4 bytes.
                    long ticks = BitConverter.ToInt64(array5, num3);
                    num3 += 8;
                    long ticks2 = BitConverter.ToInt64(array5, num3);
                    num3 += 8;
                    int num4 = BitConverter.ToInt32(array5, num3);
                    num3 += 4;
                    // Generator partner, then partner; if either is None the code is rejected.
                    Partner partner = (Partner)array5[num3++];
                    Partner partner2 = (Partner)array5[num3++];
                    if (partner == Partner.None || partner2 == Partner.None)
                    {
                        return null;
                    }
                    // From here fields are length-prefixed: one length byte (0 to 255) followed by
                    // that many bytes, with the cursor moved past both.
                    int num5 = array5[num3++];

                    // An empty index list is rejected; the same holds for admin name, company name
                    // and user name, while sale name may be empty.
                    if (num5 == 0)
                    {
                        return null;
                    }
                    // Decodes exactly num5 bytes starting at num3 into the index list.
                    IList<int> list = ByteArrayUtility.DecodeIndexes(array5, num3, num5);
                    num3 += num5;
                    num5 = array5[num3++];
                    if (num5 == 0)
                    {
                        return null;
                    }
                    // Admin name, UTF-8.
                    string @string = Encoding.UTF8.GetString(array5, num3, num5);
                    num3 += num5;
                    num5 = array5[num3++];
                    // Sale name, UTF-8; a zero length gives an empty string.
                    string string2 = Encoding.UTF8.GetString(array5, num3, num5);
                    num3 += num5;
                    num5 = array5[num3++];
                    if (num5 == 0)
                    {
                        return null;
                    }
                    // Company name, UTF-8.
                    string string3 = Encoding.UTF8.GetString(array5, num3, num5);
                    num3 += num5;
                    num5 = array5[num3++];
                    if (num5 == 0)
                    {
                        return null;
                    }
                    // User name, UTF-8.
                    string string4 = Encoding.UTF8.GetString(array5, num3, num5);
                    num3 += num5;
                    //OriginalSaleName
                    string text2 = string.Empty;
                    ProductVersions productVersions = ProductVersions.None;
                    // Optional tail: unless the next bytes match TerminalFlag, a length-prefixed
                    // original sale name follows, and for b2 of 2 or more a product version byte
                    // may follow too, unless TerminalFlag comes first.
                    if (ByteArrayUtility.Compare(array5, num3, ByteArrayUtility.TerminalFlag, 0, ByteArrayUtility.TerminalFlag.Length) != 0)
                    {
                        num5 = array5[num3++];
                        if (0 < num5)
                        {
                            text2 = Encoding.UTF8.GetString(array5, num3, num5);
                            num3 += num5;
                        }
                        if (b2 >= 2 && ByteArrayUtility.Compare(array5, num3, ByteArrayUtility.TerminalFlag, 0, ByteArrayUtility.TerminalFlag.Length) != 0)
                        {
                            productVersions = (ProductVersions)array5[num3++];
                        }
                    }
                    // Codes without a version byte are treated as Ver2015.
                    if (productVersions == ProductVersions.None)
                    {
                        productVersions = ProductVersions.Ver2015;
                    }
                    // Versions after Ver2020 are rejected by this client.
                    if (productVersions >= ProductVersions.VerMax)
                    {
                        return null;
                    }
                    // The stored expiry is extended by one day minus one millisecond, so ticks for
                    // midnight of a day give 23:59:59.999 of that same day.
                    DateTime dateTime = new DateTime(ticks);
                    dateTime = dateTime.AddDays(1.0).AddMilliseconds(-1.0);
                    DateTime makeDate = new DateTime(ticks2);
                    // OtherProducts is not set here and stays null.
                    ActivateData result = new ActivateData
                    {
                        Product = (Products)b4,
                        ProductVersion = productVersions,
                        ActivateType = activateType,
                        Forever = forever,
                        Expired = dateTime,
                        MakeDate = makeDate,
                        UserId = num4,
                        Generater = partner,
                        Partner = partner2,
                        QdDeKu = (list ?? new List<int>()),
                        AdminName = @string,
                        SaleName = string2,
                        OriginalSaleName = text2,
                        CompanyName = string3,
                        UserName = string4
                    };
                    return result;
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="product">产品</param>
        /// <param name="installFolder">安装目录</param>
        /// <param name="partner">合作伙伴</param>
        /// <returns>如果初始化成功, 返回true, 负责返回false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Init(Products product, ProductVersions version, string installFolder, Partner partner)
        {
            // Fails without changing any state when the product is None, the folder does not exist
            // or the partner is None.
            if (product == Products.None || !Directory.Exists(installFolder) || partner == Partner.None)
            {
                return false;
            }
            m_currProduct = product;
            m_installFolder = installFolder;
            m_currProductVersion = version;
            // Stores the partner in SerialNumber's static property; SerialNumber.Data is read
            // later by DoActive.
            SerialNumber.CurrentProductPartner = (partner);
            return true;
        }

        /// <summary>
        /// Ignores value and leaves m_currProduct unchanged, so after only this overload the
        /// product-dependent methods still throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Init(byte value, string installFolder, Partner partner)
        {
            if (!Directory.Exists(installFolder) || partner == Partner.None)
            {
                return false;
            }
            m_installFolder = installFolder;
            SerialNumber.CurrentProductPartner = partner;
            return true;
        }

        /// <summary>
        /// 获取激活时间
        /// </summary>
        /// <returns>返回产品的激活时间</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetInstallTime()
        {
            // Same guard as DoActive.
            if (m_currProduct == Products.None)
            {
                throw new Exception(StringEncryption.Instance.DecrypyGeneralString(RACStringIdService.TemplateNotReachable));
            }
            if (m_nativeWriteTime.HasValue)
            {
                return m_nativeWriteTime.Value;
            }
            // Result is the latest LastWriteTime of any .dll under the install folder, floored at
            // this fixed date; with no newer .dll the floor itself is returned.
            DateTime minValue = new DateTime(2015, 6, 2);
            // Searches all subfolders; exceptions from the directory scan reach the caller and
            // nothing is cached.
            var allFile = Directory.GetFiles(m_installFolder, "*.dll", SearchOption.AllDirectories);
            foreach (var fileName in allFile)
            {
                FileInfo fi = new FileInfo(fileName);
                if (fi.LastWriteTime > minValue)
                {
                    minValue = fi.LastWriteTime;
                }
            }
            m_nativeWriteTime = minValue;
            return minValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetNewestTime()
        {
            // Same guard as DoActive.
            if (m_currProduct == Products.None)
            {
                throw new Exception(StringEncryption.Instance.DecrypyGeneralString(RACStringIdService.TemplateNotReachable));
            }
            if (m_nativeAllWriteTime.HasValue)
            {
                return m_nativeAllWriteTime.Value;
            }
            // Unlike GetInstallTime this scans every file and takes the latest of write, access
            // and creation times, with the same fixed floor.
            DateTime minValue = new DateTime(2015, 6, 2);
            var allFile = Directory.GetFiles(m_installFolder, "*.*", SearchOption.AllDirectories);
            foreach (var fileName in allFile)
            {
                FileInfo fi = new FileInfo(fileName);
                if (fi.LastWriteTime > minValue)
                {
                    minValue = fi.LastWriteTime;
                }
                // Last access counts too, so merely reading a file can move this value forward.
                if (fi.LastAccessTime > minValue)
                {
                    minValue = fi.LastAccessTime;
                }
                if (fi.CreationTime > minValue)
                {
                    minValue = fi.CreationTime;
                }
            }
            // IsExpired reports expired whenever the current time is earlier than this cached
            // value.
            m_nativeAllWriteTime = minValue;
            return minValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Dencrypt(string data, bool zip)
        {
            // Builds rule XML from file names; the data and zip arguments do not affect the
            // result.
            if (!String.IsNullOrEmpty(m_installFolder))
            {
                String BIMClountLibraryPath = Path.Combine(m_installFolder, "BriraLinFamilyLibrary", "QingDuFamily");
                if (Directory.Exists(BIMClountLibraryPath))
                {
                    // Each file in the library folder becomes one rule named after its file name
                    // without extension.
                    var allQingDu = Directory.GetFiles(BIMClountLibraryPath);

                    ActivateClient.Info.BindingRules.BriraLinRules briraLinBindings = new ActivateClient.Info.BindingRules.BriraLinRules();
                    ActivateClient.Info.BindingRules.Area area = new ActivateClient.Info.BindingRules.Area();
                    ActivateClient.Info.BindingRules.Province province = new ActivateClient.Info.BindingRules.Province();
                    // Library ids run 1, 2, 3 in the order GetFiles returns, which the platform
                    // does not guarantee to be sorted.
                    int libraryIndex = 1;
                    foreach (var library in allQingDu)
                    {
                        BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules.Rule rule = new BriraLin.RAC.UserInterfaces.UI.Activate.BindingRules.Rule();
                        rule.Name = System.IO.Path.GetFileNameWithoutExtension(library);
                        rule.IsQd = true;
                        rule.LibraryId = libraryIndex++;
                        province.Rules.Add(rule);
                    }
                    // All rules go into a single province inside a single area.
                    area.Provinces.Add(province);
                    briraLinBindings.AreaSet.Add(area);
                    // XmlSerializer writes the rule tree to a string, which becomes the return
                    // value.
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ActivateClient.Info.BindingRules.BriraLinRules));
                    using (StringWriter sw = new StringWriter())
                    {
                        xmlSerializer.Serialize(sw, briraLinBindings);
                        var s = sw.ToString();
                        return s;
                    }

                }


            }

            // Returned when the install folder is unset or the library folder is missing.
            return String.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IndexesToString(IList<int> indexes)
        {
            // Output bytes are one length byte followed by the encoded indexes: a 3-byte encoding
            // gives [3, a, b, c] before text encoding.
            List<byte> list2 = new List<byte>();
            byte[] array = ByteArrayUtility.EncodeIndexes(indexes);
            list2.Add((byte)array.Length);
            list2.AddRange(array);
            // Text-encodes with 8 and 11, the reverse of the 11 and 8 used by IndexesFromString
            // and DoActive.
            Base35And10Encryption base35And10Encryption = new Base35And10Encryption(62u, null);
            return base35And10Encryption.EncryptData(list2.ToArray(), 8, 11);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<int> IndexesFromString(string str)
        {
            // Reverse of IndexesToString: the first decoded byte gives how many following bytes
            // DecodeIndexes reads.
            Base35And10Encryption base35And10Encryption = new Base35And10Encryption(62u, null);
            byte[] array = base35And10Encryption.DecryptString(str, 11, 8);
            int num = 0;
            int num2 = array[num++];
            return ByteArrayUtility.DecodeIndexes(array, num, num2);
        }
    }

    /// <summary>
    /// Holds the fields DoActive parses from a code, plus derived ProductName, IsExpired,
    /// WillExpired and Status.
    /// </summary>
    public class ActivateData
    {
        private Products product;
        /// <summary>
        /// DoActive leaves this null.
        /// </summary>
        private IList<Products> otherproducts;
        private ProductVersions productVersion;
        private ActivateType activateType;
        private IList<int> qdDeKu;
        private DateTime expired;
        private DateTime makeDate;
        private int userId;
        private string companyName;
        private string userName;
        private Partner generater;
        private string adminName;
        private Partner partner;
        private string saleName;
        private string originalSaleName;
        private bool forever;

        /// <summary>
        /// 产品的类型
        /// </summary>
        /// <see cref="Products"/>
        public Products Product
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.product;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.product = value;
            }
        }

        public IList<Products> OtherProducts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.otherproducts;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.otherproducts = value;
            }
        }

        /// <summary>
        /// 产品的使用版本
        /// </summary>
        /// <see cref="Products"/>
        public ProductVersions ProductVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.productVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.productVersion = value;
            }
        }

        /// <summary>
        /// 产品的名字
        /// </summary>
        public string ProductName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Recomputed from the stored product byte on every read.
                return SerialNumberHelper.ProductCode((byte)this.Product);
            }
        }

        /// <summary>
        /// 激活的类型
        /// </summary>
        /// <see cref="ActivateType"/>
        public ActivateType ActivateType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.activateType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.activateType = value;
            }
        }

        /// <summary>
        /// 清单得库ID
        /// </summary>
        public IList<int> QdDeKu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.qdDeKu;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.qdDeKu = value;
            }
        }

        /// <summary>
        /// 截止时间
        /// </summary>
        public DateTime Expired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.expired;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.expired = value;
            }
        }

        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime MakeDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.makeDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.makeDate = value;
            }
        }

        /// <summary>
        /// 用户是否已经过期
        /// </summary>
        public bool IsExpired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True if any check fails: Expired not after now, MakeDate more than one hour
                // ahead of now, now earlier than GetNewestTime, or Partner None. A MakeDate 30
                // minutes ahead passes, 2 hours ahead fails. GetNewestTime throws until
                // Init(Products, ...) has run.
                return !(this.Expired > DateTime.Now) || !(DateTime.Now.AddHours(1.0) >= this.MakeDate) || !(DateTime.Now >= ClientActivate.GetNewestTime()) || ActivateClient.Partner.None == this.Partner;
            }
        }

        /// <summary>
        /// 是否即将过期(1个月)
        /// </summary>
        public bool WillExpired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Looks only at Expired, so it is also true for a licence that has already
                // expired, e.g. Expired yesterday.
                return this.Expired <= DateTime.Now.AddMonths(1);
            }
        }

        /// <summary>
        /// 当前激活状态
        /// </summary>
        public ActivateStatus Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Trial and Internal count as trials; Gift, Partner and Customer count as
                // activations; any other type is reported as an expired trial.
                if (this.ActivateType == ActivateType.Trial || ActivateType.Internal == this.ActivateType)
                {
                    // Expiry for these types goes through IsExpired, including its file-time and
                    // partner checks.
                    if (!this.IsExpired)
                    {
                        return ActivateStatus.Trial;
                    }
                    return ActivateStatus.TrialExpired;
                }
                else if (ActivateType.Gift == this.ActivateType || ActivateType.Partner == this.ActivateType || ActivateType.Customer == this.ActivateType)
                {
                    if (!this.IsExpired)
                    {
                        return ActivateStatus.Activated;
                    }
                    return ActivateStatus.ActivateExpired;
                }
                return ActivateStatus.TrialExpired;
            }
        }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.userId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userId = value;
            }
        }

        /// <summary>
        /// 公司名字
        /// </summary>
        public string CompanyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.companyName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.companyName = value;
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.userName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.userName = value;
            }
        }

        /// <summary>
        /// 生成者
        /// </summary>
        public Partner Generater
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.generater;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.generater = value;
            }
        }

        /// <summary>
        /// 管理员的名字
        /// </summary>
        public string AdminName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.adminName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.adminName = value;
            }
        }

        /// <summary>
        /// 合作伙伴
        /// </summary>
        public Partner Partner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.partner;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.partner = value;
            }
        }

        /// <summary>
        /// 销售员的名字
        /// </summary>
        public string SaleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.saleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.saleName = value;
            }
        }

        public string OriginalSaleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.originalSaleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.originalSaleName = value;
            }
        }

        /// <summary>
        /// 是否永久授权
        /// </summary>
        public bool Forever
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.forever;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.forever = value;
            }
        }
    }

    /// <summary>
    /// 激活状态
    /// </summary>
    public enum ActivateStatus
    {
        /// <summary>
        /// 试用已过期
        /// </summary>
        TrialExpired,
        /// <summary>
        /// 试用中
        /// </summary>
        Trial,
        /// <summary>
        /// 已激活，但过期
        /// </summary>
        ActivateExpired,
        /// <summary>
        /// 已激活
        /// </summary>
        Activated,
    }

    /// <summary>
    /// VerMax is an alias of Ver1, so both equal 1.
    /// </summary>
    public enum SerialNumberVersions
    {
        /// <summary>
        /// 不存在
        /// </summary>
        None = 0,
        /// <summary>
        /// 第一版
        /// </summary>
        Ver1 = 1,
        /// <summary>
        /// 当前最大版本
        /// </summary>
        VerMax = Ver1
    }
}
