/*
 * Builds a plain-text report of installed Revit products, the add-in applications registered in
 * their manifest folders, the data folder and the project version. GetAddInInformation walks every
 * product from the product utility and formats each one with the product overload of
 * GetInfomation. It passes both of each product's add-in folders to incountAppAssemblyInfomation,
 * which loads every .addin manifest there and formats each application with the second overload.
 * The data folder goes through the same scan, and a version section follows only when a project
 * version is available.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BriraLin.RAC.Core;

namespace BriraLin.RAC.ExtensionService.Impl.InstallInfo
{
    public static class AddInExtension
    {       
        /// <summary>
        /// Lays out twelve product properties, one per labeled line, in a single string.Format
        /// call; placeholders {0} to {11} take the arguments positionally.
        /// </summary>
        public static string GetInfomation(this BriraLin.RAC.StartBriraLin.AddIns.RevitProduct product)
        {
            return string.Format("找到Revit ---->         {0},  \n    Product名称：{1},         \n 支持系统框架：{2},         \n    安装位置：{3},         \n     Addin安装位置：{4},         \n AddIn当前登录账户安装位置：{5},    " +
                " \n    图片文字显示语言：{6},  \n   Revit安装部件序列号：{7}， \n   产品SubVersion版本：{8},   \n Revit--->version：{9}，\n Package安装包--->Version版本：{10}，\n Revit更新版本类型：{11}" + "\n",
                product.Name,
                product.Product,
                product.Architecture,
                product.InstallLocation,
                product.AllUsersAddInFolder,
                product.CurrentUserAddInFolder,
                product.LanguageType,
                product.ProductCode,
                product.SubVersion,
                product.Version,
                product.PackageVersion,
                product.UpdateReleaseType);
        }

        /// <summary>
        /// Formats fourteen add-in application properties into labeled lines. Each {n} takes the
        /// n-th argument after the format string, so adding a field means adding a label and an
        /// argument at the same position.
        /// </summary>
        public static string GetInfomation(this BriraLin.RAC.StartBriraLin.AddIns.RevitAddInApplication app)
        {
            return string.Format("找到ApplicationAddIn --->             " + "\n   插件唯一标识符：{0}, " +
                                                             "\n  插件Application重载到已经存在的session：{1}, " +
                                                             "\n    Assemlby NamE：{2}, " +
                                                             "\n    Assembly Path：{3}， " +
                                                             "\n    插件的Client端Guid：{4}, " +
                                                             "\n      插件Application类的Full name：{5}， " +
                                                             "\n是否IsInternalAddIn：{6}, " +
                                                             "\n  ProductDescription：{7}, " +
                                                             "\n    Product icon file名字：{8}, " +
                                                             "\n    产品版本：{9}, " +
                                                 "\n   进程安全告警的类型：{10}， " +
                                                 "\n    产品厂商唯一ID：{11}, " +
                                                 "\n      厂商描述：{12}," +
                                                 "\n    插件类型：{13}" + "\n",
                                                 app.AddInId,
                                                 app.AllowLoadIntoExistingSession,
                                                 app.Assembly,
                                                 app.AbsoluteAssemblyPath,
                                                 app.ClientIdString,
                                                 app.FullClassName,
                                                 app.IsInternalAddIn,
                                                 app.ProductDescription,
                                                 app.ProductImage,
                                                 app.ProductVersion,
                                                 app.SuppressedWarning,
                                                 app.VendorDescription,
                                                 app.VendorId,
                                                 app.Type);
        }

        /// <summary>
        /// Get the Revit addIn info
        /// </summary>
        /// <returns>The addIn infomation</returns>
        public static string GetAddInInformation()
        {
            // The report follows the order in which the utility returns the products.
            var candidates = BriraLin.RAC.StartBriraLin.AddIns.RevitProductUtility.GetAllInstalledRevitProducts();
            StringBuilder newWindowInstallInfo = new StringBuilder();

            newWindowInstallInfo.Append("◆◆◆◆◆◆◆Revit Extension Install Info  ◆◆◆◆◆◆◆" + "\n");
            foreach (var c in candidates)
            {
                var addinFolderAllUsers = c.AllUsersAddInFolder;
                var addinFolderCurrentUser = c.CurrentUserAddInFolder;
                // Each product's block lists the product first, then applications from the
                // all-users folder, then those from the current-user folder. A manifest present in
                // both folders therefore appears twice.
                newWindowInstallInfo.Append(c.GetInfomation());
                newWindowInstallInfo.Append(incountAppAssemblyInfomation(addinFolderAllUsers));
                newWindowInstallInfo.Append(incountAppAssemblyInfomation(addinFolderCurrentUser));
            }

            string folder = CoreSetting.DataFolder;
            newWindowInstallInfo.Append("◆◆◆◆◆◆◆ DataCenter Path  ◆◆◆◆◆◆" + "\n");
            // The data folder is scanned exactly like an add-in folder, so only .addin manifests
            // in it show up in this section.
            newWindowInstallInfo.Append(incountAppAssemblyInfomation(folder));

            //search DataCenter info, when had running the BriraLin app
            var pv = BriraLin.RAC.Core.CoreSetting.ProjectVersion;
            // ProjectVersion may be null, in which case the report ends after the data-folder
            // section.
            if (pv != null)
            {
                newWindowInstallInfo.Append("◆◆◆◆◆◆◆  DataCenter Version Info ◆◆◆◆◆◆◆" + "\n");
                newWindowInstallInfo.Append(string.Format("      DataCenter版本：{0}", pv.Version));
                newWindowInstallInfo.Append(string.Format("      DataCenter 日期：{0}", pv.Date));
            }

            return newWindowInstallInfo.ToString();
        }

        /// <summary>
        /// Returns an empty string when the folder is missing; Directory.Exists also returns false
        /// for a null path, so a product without that folder adds nothing.
        /// </summary>
        private static string incountAppAssemblyInfomation(string addinFolder)
        {
            var newWindowInstallInfo = new StringBuilder();

            //Get the info of addIn manifest info file
            if (Directory.Exists(addinFolder))
            {
                string []addInFiles = Directory.GetFiles(addinFolder, "*.addin");
                foreach (string file in addInFiles)
                {
                    // Any failure reading one manifest is swallowed, so a malformed file drops
                    // only its own entries and the scan continues with the next file.
                    try
                    {
                      var addinFileInfo = BriraLin.RAC.StartBriraLin.AddIns.AddInManifestUtility.GetRevitAddInManifest(file);
                      if (addinFileInfo != null)
                      {
                          // Only application entries are listed, and a manifest lookup that
                          // returns null adds nothing.
                          foreach (var item in addinFileInfo.AddInApplications)
                          {
                              newWindowInstallInfo.Append(item.GetInfomation());
                          }

                      }
                    }
                    catch
                    {
                        // no-op
                    }
                }
            }

            return newWindowInstallInfo.ToString();
        }
    }
}
