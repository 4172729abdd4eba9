namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo.AddIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using Microsoft.Win32;

    /// <summary>
    /// The Revit products installed on this machine, read from the Windows uninstall entries of
    /// both registry views; s_productTable holds them by product code, so a product listed in both
    /// views is reported once.
    /// </summary>
    public static partial class RevitProductUtility
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private static readonly Regex ProductNamePattern = new Regex(@"^(Autodesk )?Revit( (?<type>Architecture|Structure|MEP))? (?<year>20\d\d)$");

        public static IList<RevitProduct> GetAllInstalledRevitProducts()
        {
            s_productTable = new Hashtable();
            List<RevitProduct> products = new List<RevitProduct>();
            foreach (RegistryView view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                try
                {
                    using (RegistryKey root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                    using (RegistryKey uninstall = root.OpenSubKey(UninstallKey))
                    {
                        if (uninstall == null)
                            continue;
                        foreach (string codeName in uninstall.GetSubKeyNames())
                        {
                            using (RegistryKey entry = uninstall.OpenSubKey(codeName))
                            {
                                RevitProduct product = GetProduct(codeName, entry, view);
                                if (product != null && !s_productTable.ContainsKey(product.ProductCode))
                                {
                                    s_productTable.Add(product.ProductCode, product);
                                    products.Add(product);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A registry view that cannot be read holds no products.
                }
            }
            return products;
        }

        private static RevitProduct GetProduct(string codeName, RegistryKey entry, RegistryView view)
        {
            Guid productCode;
            if (entry == null || !Guid.TryParse(codeName, out productCode))
                return null;
            Match match = ProductNamePattern.Match(Convert.ToString(entry.GetValue("DisplayName")) ?? string.Empty);
            if (!match.Success)
                return null;

            RevitVersion version;
            if (!Enum.TryParse("Revit" + match.Groups["year"].Value, out version))
                version = RevitVersion.Unknown;
            ProductType type = match.Groups["type"].Success
                ? (ProductType)Enum.Parse(typeof(ProductType), match.Groups["type"].Value)
                : ProductType.Revit;
            AddInArchitecture architecture = view == RegistryView.Registry64 && Environment.Is64BitOperatingSystem
                ? AddInArchitecture.OS64bit
                : AddInArchitecture.OS32bit;

            RevitProduct product = new RevitProduct(productCode, type, architecture, version);
            product.SetName(match.Value);
            product.SetInstallLocation(Convert.ToString(entry.GetValue("InstallLocation")));
            product.SetLanguage(GetLanguage(entry.GetValue("Language")));
            string year = match.Groups["year"].Value;
            product.SetAllUsersAddInFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", "Revit", "Addins", year));
            product.SetCurrentUserAddInFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Revit", "Addins", year));
            return product;
        }

        /// <summary>
        /// The uninstall entry gives the language as a Windows locale id.
        /// </summary>
        private static LanguageType GetLanguage(object localeId)
        {
            switch (Convert.ToInt32(localeId ?? -1))
            {
                case 1033: return LanguageType.English_USA;
                case 1031: return LanguageType.German;
                case 1034:
                case 3082: return LanguageType.Spanish;
                case 1036: return LanguageType.French;
                case 1040: return LanguageType.Italian;
                case 1043: return LanguageType.Dutch;
                case 2052: return LanguageType.Chinese_Simplified;
                case 1028: return LanguageType.Chinese_Traditional;
                case 1041: return LanguageType.Japanese;
                case 1042: return LanguageType.Korean;
                case 1049: return LanguageType.Russian;
                case 1029: return LanguageType.Czech;
                case 1045: return LanguageType.Polish;
                case 1038: return LanguageType.Hungarian;
                case 1046: return LanguageType.Brazilian_Portuguese;
                default: return LanguageType.Unknown;
            }
        }
    }
}
