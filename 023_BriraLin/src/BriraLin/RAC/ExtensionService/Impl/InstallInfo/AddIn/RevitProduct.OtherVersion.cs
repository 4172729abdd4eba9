/*
 * Holds the details of one installed Revit product. Code, product type, architecture and version
 * come in through the constructor. Name, language, install location, add-in folders and subversion
 * are filled in afterwards through the Set methods. Until those setters run, the string members
 * read as null, the subversion as zero and the language as Unknown, so readers should expect a
 * partly filled object.
 */
using System;

namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    public class RevitProduct
    {
        private string nameValue;
        /// <summary>
        /// Product type and version are readonly and fixed by the constructor; architecture and
        /// product code are not readonly, but in this class they are assigned only there.
        /// </summary>
        private readonly ProductType productValue;
        private AddInArchitecture architectureValue;
        private string installLocationValue;
        private string allUsersAddInFolderValue;
        private string currentUserAddInFolderValue;
        private LanguageType languageTypeValue;
        private Guid productCodeValue;
        private uint subversionValue;
        private readonly RevitVersion versionValue;
        private int packageVersionValue;
        private UpdateReleaseType updateReleaseTypeValue;

        /// <summary>
        /// Unlike the other members, package version and update release type have ordinary public
        /// setters and hold their default values (zero and the enum's default) until assigned.
        /// </summary>
        public int PackageVersion
        {
            get { return packageVersionValue; }
            set { packageVersionValue = value; }
        }

        public UpdateReleaseType UpdateReleaseType
        {
            get { return updateReleaseTypeValue; }
            set { updateReleaseTypeValue = value; }
        }

        public RevitProduct(Guid productCode, ProductType product, AddInArchitecture architecture, RevitVersion version)
        {
            architectureValue = architecture;
            productCodeValue = productCode;
            versionValue = version;
            // Language is set explicitly to Unknown, so a product whose language is never given
            // through SetLanguage reports Unknown.
            languageTypeValue = LanguageType.Unknown;
            productValue = product;
        }

        public void SetAllUsersAddInFolder(string value)
        {
            allUsersAddInFolderValue = value;
        }

        public void SetCurrentUserAddInFolder(string value)
        {
            currentUserAddInFolderValue = value;
        }

        public void SetInstallLocation(string value)
        {
            installLocationValue = value;
        }

        public void SetLanguage(LanguageType languageType)
        {
            languageTypeValue = languageType;
        }

        public void SetName(string value)
        {
            nameValue = value;
        }

        public void SetSubversion(uint subversion)
        {
            subversionValue = subversion;
        }

        public ProductType Product
        {
            get { return productValue; }
        }

        public Guid ProductCode
        {
            get { return productCodeValue; }
        }

        public uint SubVersion
        {
            get { return subversionValue; }
        }

        public RevitVersion Version
        {
            get { return versionValue; }
        }

        public AddInArchitecture Architecture
        {
            get { return architectureValue; }
        }

        public LanguageType LanguageType
        {
            get { return languageTypeValue; }
        }

        public string AllUsersAddInFolder
        {
            get { return allUsersAddInFolderValue; }
        }

        public string CurrentUserAddInFolder
        {
            get { return currentUserAddInFolderValue; }
        }

        public string InstallLocation
        {
            get { return installLocationValue; }
        }

        public string Name
        {
            get { return nameValue; }
        }
    }
}
