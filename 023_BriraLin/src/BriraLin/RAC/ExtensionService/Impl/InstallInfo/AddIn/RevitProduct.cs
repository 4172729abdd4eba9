/*
 * Holds the facts about one installed product. The product code, type, architecture and version
 * are set by the constructor and have no setters. Folders, install location, language, name and
 * subversion are filled in later through the Set methods and read back through getter-only
 * properties.
 */
using System;
namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public class RevitProduct
    {
        /// <summary>
        /// Holds the value set by SetName and returned by Name; it is separate from Version, which
        /// returns m_revitVersion.
        /// </summary>
        private string m_version;
        private readonly ProductType m_product;
        private AddInArchitecture m_architecture;
        private string m_allUsersAddInFolder;
        private string m_currentUserAddInFolder;
        private string m_installLocation;
        private LanguageType m_language;
        private Guid m_productCode;
        /// <summary>
        /// Stays 0 until SetSubversion is called.
        /// </summary>
        private uint m_subVersion;
        private readonly RevitVersion m_revitVersion;
        private int m_packageVersion;
        private UpdateReleaseType m_updateReleaseType;
        /// <summary>
        /// PackageVersion and UpdateReleaseType are the only members with public setters; every
        /// other value changes only through the constructor or a Set method.
        /// </summary>
        public int PackageVersion
        {
            get
            {
                return this.m_packageVersion;
            }
            set
            {
                this.m_packageVersion = value;
            }
        }
        public UpdateReleaseType UpdateReleaseType
        {
            get
            {
                return this.m_updateReleaseType;
            }
            set
            {
                this.m_updateReleaseType = value;
            }
        }
        /// <summary>
        /// Folders, install location and name stay null, and language keeps its default value,
        /// until the matching Set method is called.
        /// </summary>
        public RevitProduct(Guid productCode, ProductType productType, AddInArchitecture architecture, RevitVersion version)
        {
            this.m_productCode = productCode;
            this.m_product = productType;
            this.m_architecture = architecture;
            this.m_revitVersion = version;
        }
        public void SetAllUsersAddInFolder(string newAddInFolder)
        {
            this.m_allUsersAddInFolder = newAddInFolder;
        }
        public void SetCurrentUserAddInFolder(string newAddInFolder)
        {
            this.m_currentUserAddInFolder = newAddInFolder;
        }
        public void SetInstallLocation(string newInstallLocation)
        {
            this.m_installLocation = newInstallLocation;
        }
        public void SetLanguage(LanguageType newLanguage)
        {
            this.m_language = newLanguage;
        }
        public void SetName(string newName)
        {
            this.m_version = newName;
        }
        public void SetSubversion(uint subVersion)
        {
            this.m_subVersion = subVersion;
        }
        public ProductType Product
        {
            get { return this.m_product; }
        }
        public Guid ProductCode
        {
            get { return this.m_productCode; }
        }
        public uint SubVersion
        {
            get { return this.m_subVersion; }
        }
        public RevitVersion Version
        {
            get { return this.m_revitVersion; }
        }
        public AddInArchitecture Architecture
        {
            get { return this.m_architecture; }
        }
        public LanguageType LanguageType
        {
            get { return this.m_language; }
        }
        public string AllUsersAddInFolder
        {
            get { return this.m_allUsersAddInFolder; }
        }
        public string CurrentUserAddInFolder
        {
            get { return this.m_currentUserAddInFolder; }
        }
        public string InstallLocation
        {
            get { return this.m_installLocation; }
        }
        public string Name
        {
            get { return this.m_version; }
        }
    }
}
