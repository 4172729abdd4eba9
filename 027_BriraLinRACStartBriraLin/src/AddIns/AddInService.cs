/*
 * Installs one add-in manifest into the add-in folders of installed Revit products. The singleton
 * constructor reads AddInData from ConfigManager, points its AddinPath at
 * StartSetting.BriraLinRacPath, and keeps only the installed products whose product and version
 * appear in that data. Install rewrites the assembly path for the chosen product's version and
 * saves a patched copy of the template to a temp file. It then copies that file into the folders
 * selected by the Folder flags and deletes the temp file.
 */
using BriraLin.RAC.StartBriraLin.Configs;
using BriraLin.RAC.StartBriraLin.Setting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.StartBriraLin.AddIns
{
    public class AddInService
    {
        private AddInData _addInData;

        private static AddInService _instance;

        public IList<RevitProduct> RevitProducts { get; private set; }

        /// <summary>
        /// Created on first access, so the installed-product scan and filtering run once and
        /// RevitProducts does not change afterwards.
        /// </summary>
        public static AddInService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AddInService();
                }
                return _instance;
            }
        }

        private AddInService()
        {
            // AddInData must be assigned before InitAddInData and the filter, because both of them
            // read it.
            this._addInData = ConfigManager.Instance.AddInData;
            this.InitAddInData();
            IList<RevitProduct> allInstalledRevitProducts = RevitProductUtility.GetAllInstalledRevitProducts();
            IEnumerable<RevitProduct> revitProducts = 
                from p in allInstalledRevitProducts
                where this.IsSupportedProduct(p)
                orderby p.Version descending
                select p;
            this.RevitProducts = Enumerable.ToList<RevitProduct>(revitProducts);
        }


        private void InitAddInData()
        {
            if (this._addInData != null)
            {
                this._addInData.AddinPath = StartSetting.BriraLinRacPath;
            }
        }

        public void Install(RevitProduct revitProduct)
        {
            // Nothing happens when there is no config or no assembly name.
            if (this._addInData != null && !string.IsNullOrEmpty(this._addInData.Assembly))
            {
                // The rewritten path replaces the stored Assembly, so a later Install call
                // receives this result as its input instead of the configured name.
                this._addInData.Assembly = StartSetting.GetAddInAssemblyPath(revitProduct.Version.ToString(), this._addInData.Assembly);
                string tempManifestPath = this.PreInstallAddin();
                // Folder is a bit mask: with both flags set the manifest is copied to both
                // folders, and with neither set it is copied nowhere.
                if ((this._addInData.Folder & FolderFlag.AllUsersAddInFolder) != 0)
                {
                    this.CopyAddinToSpecifyFolder(revitProduct.AllUsersAddInFolder, tempManifestPath);
                }
                if ((this._addInData.Folder & FolderFlag.CurrentUserAddInFolder) != 0)
                {
                    this.CopyAddinToSpecifyFolder(revitProduct.CurrentUserAddInFolder, tempManifestPath);
                }
                File.Delete(tempManifestPath);
            }
        }

        private string PreInstallAddin()
        {
            if (!File.Exists(this._addInData.AddinPath))
            {
                throw new Exception("加载配置文件失败！");
            }
            // The template is named .cfg, which AddInManifestUtility refuses, so it is loaded directly.
            RevitAddInManifest revitAddInManifest = new RevitAddInManifest();
            revitAddInManifest.Load(this._addInData.AddinPath);
            foreach (RevitAddInApplication revitAddInApplication in revitAddInManifest.AddInApplications)
            {
                revitAddInApplication.Assembly = this._addInData.Assembly;
            }
            // A random file name in the temp folder gives each call its own file, which is always
            // saved with the .addin extension.
            string tempManifestPath = Path.Combine(Path.GetTempPath(), string.Concat(Path.GetRandomFileName(), ".addin"));
            if (File.Exists(tempManifestPath))
            {
                File.Delete(tempManifestPath);
            }
            try
            {
                revitAddInManifest.SaveAs(tempManifestPath);
            }
            catch
            {
                throw new Exception("安装插件失败！");
            }
            return tempManifestPath;
        }

        /// <summary>
        /// The copy keeps the template's name with the .addin extension Revit reads, and overwrites
        /// any existing file of that name.
        /// </summary>
        private void CopyAddinToSpecifyFolder(string targetPath, string tempPath)
        {
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }
            // For example, a template at ...\Tool.cfg is written as targetPath\Tool.addin.
            string targetFile = Path.Combine(targetPath, Path.ChangeExtension(Path.GetFileName(this._addInData.AddinPath), ".addin"));
            File.Copy(tempPath, targetFile, true);
        }

        private bool IsSupportedProduct(RevitProduct p)
        {
            // Versions is parsed again from StringVersions on every call, once for each installed
            // product.
            return this._addInData.Products.Contains(p.Product) && this._addInData.Versions.Contains(p.Version);
        }
    }
}
