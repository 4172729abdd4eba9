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
    /// Finds the Revit products installed on this machine. On Windows they are the installer's
    /// uninstall entries named "Autodesk Revit [Architecture|Structure|MEP] &lt;year&gt;". No Revit
    /// installs elsewhere: there the program named by StartSetting.RevitHostVariable, when it
    /// exists, stands for an installed Revit of every version.
    /// </summary>
    public static class RevitProductUtility
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private static readonly Regex ProductNameRegex =
            new Regex(@"^Autodesk Revit(?: (?<product>Architecture|Structure|MEP))? (?<year>\d{4})$");

        public static IList<RevitProduct> GetAllInstalledRevitProducts()
        {
            var products = new List<RevitProduct>();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    AddInstalledProducts(products, RegistryView.Registry64, AddInArchitecture.OS64bit);
                }
                AddInstalledProducts(products, RegistryView.Registry32, AddInArchitecture.OS32bit);
            }
            else
            {
                AddHostProducts(products);
            }
            return products;
        }

        private static void AddInstalledProducts(List<RevitProduct> products, RegistryView view, AddInArchitecture architecture)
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
                    if (!Guid.TryParse(subKeyName, out productCode))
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
                        var product = CreateProduct(productCode, match.Groups["product"].Value, match.Groups["year"].Value,
                            architecture, displayName, GetProductInfo(subKeyName, "InstallLocation"));
                        if (product != null)
                        {
                            products.Add(product);
                        }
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
                if (version == RevitVersion.Unknown)
                {
                    continue;
                }
                var year = version.ToString().Substring("Revit".Length);
                products.Add(CreateProduct(Guid.Empty, string.Empty, year, architecture, "Autodesk Revit " + year, installLocation));
            }
        }

        /// <summary>
        /// Null when the year names no known RevitVersion. The add-in folders are the per-year
        /// manifest folders for all users and for the current user.
        /// </summary>
        private static RevitProduct CreateProduct(Guid productCode, string productName, string year,
            AddInArchitecture architecture, string name, string installLocation)
        {
            RevitVersion version;
            if (!Enum.TryParse("Revit" + year, out version))
            {
                return null;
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
    }
}
