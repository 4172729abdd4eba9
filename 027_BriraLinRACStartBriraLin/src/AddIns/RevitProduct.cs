/*
 * Holds the details of one Revit product installation. The constructor fixes the product code,
 * product type, architecture and version, starts the language as Unknown, and marks the product as
 * supported and needing an update. The install location, add-in folders, name, language and
 * subversion are filled in afterwards through the Set methods. The properties expose all of these
 * read-only, while the package version, release type and the two flags can be set directly by
 * callers.
 */
using System;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    public class RevitProduct
    {
        #region Private fields
        /// <summary>
        /// Null until SetAllUsersAddInFolder is called; the other string fields likewise stay null
        /// until their Set method runs.
        /// </summary>
        private string _mAllUsersAddInFolder;
        private AddInArchitecture _mArchitecture;
        private string _mCurrentUserAddInFolder;
        private string _mInstallLocation;
        private LanguageType _mLanguage;
        private string _mName;
        /// <summary>
        /// Product and version are readonly, so only the constructor can assign them. Product code
        /// and architecture also have no setter outside the constructor.
        /// </summary>
        private readonly ProductType _mProduct;
        private Guid _mProductCode;
        /// <summary>
        /// Stays 0 until SetSubversion is called.
        /// </summary>
        private uint _mSubversion;
        private readonly RevitVersion _mVersion;
        #endregion

        #region Constructor & Destructor
        public RevitProduct(Guid productCode, ProductType product,AddInArchitecture architecture, RevitVersion version)
        {
            this._mArchitecture = architecture;
            this._mProductCode = productCode;
            this._mVersion = version;
            // Language is not a constructor argument, so it reads Unknown until SetLanguage
            // supplies a value.
            this._mLanguage = LanguageType.Unknown;
            this._mProduct = product;
            // Both flags start true, so a product that no caller changes is reported as supported
            // and needing an update.
            IsNeedUpdate = true;
            IsSupport = true;
        }
        #endregion

        #region Interface

        /// <summary>
        /// Each Set method replaces the stored value unconditionally, and a null or empty string is
        /// kept exactly as given.
        /// </summary>
        public void SetAllUsersAddInFolder(string value)
        {
            _mAllUsersAddInFolder = value;
        }

        public void SetCurrentUserAddInFolder(string value)
        {
            _mCurrentUserAddInFolder = value;
        }

        public void SetInstallLocation(string value)
        {
            _mInstallLocation = value;
        }

        public void SetLanguage(LanguageType languageType)
        {
            _mLanguage = languageType;
        }

        public void SetName(string value)
        {
            _mName = value;
        }

        public void SetSubversion(uint subversion)
        {
            _mSubversion = subversion;
        }

        #region Properties

        public ProductType Product
        {
            get
            {
                return _mProduct;
            }
        }

        public RevitVersion Version
        {
            get
            {
                return _mVersion;
            }
        }

        public Guid ProductCode
        {
            get
            {
                return _mProductCode;
            }
        }

        public uint SubVersion
        {
            get
            {
                return _mSubversion;
            }
        }

        public AddInArchitecture Architecture
        {
            get
            {
                return _mArchitecture;
            }
        }

        public LanguageType LanguageType
        {
            get
            {
                return _mLanguage;
            }
        }
        
        public string AllUsersAddInFolder
        {
            get
            {
                return _mAllUsersAddInFolder;
            }
        }

        public string CurrentUserAddInFolder
        {
            get
            {
                return _mCurrentUserAddInFolder;
            }
        }

        public string InstallLocation
        {
            get
            {
                return _mInstallLocation;
            }
        }

        public string Name
        {
            get
            {
                return _mName;
            }
        }
        /// <summary>
        /// Unlike the fields above, these auto-properties are read-write. PackageVersion starts at
        /// 0 and UpdateReleaseType starts at its enum's default value.
        /// </summary>
        public int PackageVersion { get; set; }

        public UpdateReleaseType UpdateReleaseType { get; set; }

        public bool IsNeedUpdate { get; set; }

        public bool IsSupport { get; set; }

        #endregion
        #endregion
    }
}
