using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using BriraLin.RAC.StartBriraLin.Setting;
using BriraLin.RAC.StartBriraLin.Utils;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    /// <summary>
    /// Finds the Revit products installed on this machine: the installer's uninstall entries named
    /// "[Autodesk ]Revit [Architecture|Structure|MEP] &lt;year&gt;" in both registry views, each
    /// product code once (Mono keeps a registry of its own off Windows). No Revit installs off
    /// Windows: there the program named by StartSetting.RevitHostVariable, when it exists, stands
    /// for an installed Revit of every version the entries don't name. The launcher (AddInService)
    /// and the add-in inventory (023's AddInExtension) both read this list.
    /// </summary>
    public static class RevitProductUtility
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private static readonly Regex ProductNameRegex =
            new Regex(@"^(?:Autodesk )?Revit(?: (?<product>Architecture|Structure|MEP))? (?<year>\d{4})$");

        public static IList<RevitProduct> GetAllInstalledRevitProducts()
        {
            var products = new List<RevitProduct>();
            if (Environment.Is64BitOperatingSystem)
            {
                AddInstalledProducts(products, RegistryView.Registry64, AddInArchitecture.OS64bit);
            }
            AddInstalledProducts(products, RegistryView.Registry32, AddInArchitecture.OS32bit);
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                AddHostProducts(products);
            }
            return products;
        }

        /// <summary>
        /// A registry view that can't be read holds no products.
        /// </summary>
        private static void AddInstalledProducts(List<RevitProduct> products, RegistryView view, AddInArchitecture architecture)
        {
            try
            {
                AddUninstallEntries(products, view, architecture);
            }
            catch (Exception)
            {
            }
        }

        private static void AddUninstallEntries(List<RevitProduct> products, RegistryView view, AddInArchitecture architecture)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var uninstallKey = baseKey.OpenSubKey(UninstallKey))
            {
                if (uninstallKey == null)
                {
                    return;
                }
                foreach (var subKeyName in uninstallKey.GetSubKeyNames())
                {
                    Guid productCode;
                    if (!Guid.TryParse(subKeyName, out productCode) || products.Exists(p => p.ProductCode == productCode))
                    {
                        continue;
                    }
                    using (var productKey = uninstallKey.OpenSubKey(subKeyName))
                    {
                        var displayName = productKey == null ? null : productKey.GetValue("DisplayName") as string;
                        var match = ProductNameRegex.Match(displayName ?? string.Empty);
                        if (!match.Success)
                        {
                            continue;
                        }
                        var installLocation = productKey.GetValue("InstallLocation") as string;
                        if (string.IsNullOrEmpty(installLocation) && Environment.OSVersion.Platform == PlatformID.Win32NT)
                        {
                            installLocation = GetProductInfo(subKeyName, "InstallLocation");
                        }
                        var product = CreateProduct(productCode, match.Groups["product"].Value, match.Groups["year"].Value,
                            architecture, displayName, installLocation);
                        product.SetLanguage(GetLanguage(productKey.GetValue("Language")));
                        products.Add(product);
                    }
                }
            }
        }

        /// <summary>
        /// The stand-in host plays any Revit version; it is found only when the file exists.
        /// </summary>
        private static void AddHostProducts(List<RevitProduct> products)
        {
            var hostPath = Environment.GetEnvironmentVariable(StartSetting.RevitHostVariable);
            if (string.IsNullOrEmpty(hostPath) || !File.Exists(hostPath))
            {
                return;
            }
            var installLocation = Path.GetDirectoryName(Path.GetFullPath(hostPath));
            var architecture = Environment.Is64BitOperatingSystem ? AddInArchitecture.OS64bit : AddInArchitecture.OS32bit;
            foreach (RevitVersion version in Enum.GetValues(typeof(RevitVersion)))
            {
                if (version == RevitVersion.Unknown || products.Exists(p => p.Version == version))
                {
                    continue;
                }
                var year = version.ToString().Substring("Revit".Length);
                products.Add(CreateProduct(Guid.Empty, string.Empty, year, architecture, "Autodesk Revit " + year, installLocation));
            }
        }

        /// <summary>
        /// A year that names no known RevitVersion gives RevitVersion.Unknown (the inventory lists
        /// it; the launcher supports only the versions its config names). The add-in folders are
        /// the per-year manifest folders for all users and for the current user.
        /// </summary>
        private static RevitProduct CreateProduct(Guid productCode, string productName, string year,
            AddInArchitecture architecture, string name, string installLocation)
        {
            RevitVersion version;
            if (!Enum.TryParse("Revit" + year, out version))
            {
                version = RevitVersion.Unknown;
            }
            ProductType productType;
            if (!Enum.TryParse(productName, out productType))
            {
                productType = ProductType.Revit;
            }
            var product = new RevitProduct(productCode, productType, architecture, version);
            product.SetName(name);
            product.SetInstallLocation(installLocation);
            product.SetAllUsersAddInFolder(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", "Revit", "Addins", year));
            product.SetCurrentUserAddInFolder(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "Revit", "Addins", year));
            return product;
        }

        /// <summary>
        /// One installer property of the product; empty when the installer doesn't know it.
        /// </summary>
        private static string GetProductInfo(string productCode, string property)
        {
            var length = 1024;
            var value = new StringBuilder(length);
            return Win32APIUtils.MsiGetProductInfo(productCode, property, value, ref length) == 0 ? value.ToString() : string.Empty;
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
