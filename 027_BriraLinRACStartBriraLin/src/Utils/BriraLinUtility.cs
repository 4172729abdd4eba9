/*
 * Adds the configured sample files to the recently used file list of a Revit product the first
 * time the launcher sees that product. ModifiyRevitRecentFileList reads the already handled
 * product names from the run flag XML file and derives the product's folder name from its install
 * path. It then reads that product's Revit.ini under the user's roaming AppData, rebuilds its
 * MRUFile lines with the existing sample files first, overwrites the file and records the product
 * name. The static constructor captures the run flag path from StartSetting, and later calls
 * depend on that having succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BriraLin.RAC.StartBriraLin.AddIns;
using BriraLin.RAC.StartBriraLin.Extension;
using BriraLin.RAC.StartBriraLin.Setting;

namespace BriraLin.RAC.StartBriraLin.Utils
{
    public static class BriraLinUtility
    {
        #region InitializeFlag
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// initialize
        /// </summary>
        static BriraLinUtility()
        {
            // Runs once, before any member is used, so IsInitialized is set before
            // ModifiyRevitRecentFileList checks it.
            Initialize();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        static void Initialize()
        {
            var bIsInitialized = false;
            try
            {
                // Reading StartSetting here runs its static initializers; an exception from them
                // is caught below and leaves IsInitialized false.
                RunedRevitProductsPath = StartSetting.BriraLinProductRunFlagPath;
                bIsInitialized = true;
            }
            catch (Exception)
            {
                bIsInitialized = false;
            }
            IsInitialized = bIsInitialized;
        }

        #endregion InitializeFlag

        #region RecentFileModify
        /// <summary>
        /// modify RecentFile List
        /// </summary>
        /// <param name="currentRevitProduct"></param>
        public static void ModifiyRevitRecentFileList(RevitProduct currentRevitProduct)
        {
            var bIsRvitProductNull = currentRevitProduct == null;
            if (bIsRvitProductNull)
                return;

            var bIsProductNameNull = string.IsNullOrEmpty(currentRevitProduct.Name);
            if (bIsProductNameNull)
                return;

            // Without the run flag path nothing can be recorded, so the method does no work.
            var bIsProductNotRun = !IsInitialized;
            if (bIsProductNotRun)
                return;

            // A missing or unreadable run flag file gives an empty list, so every product counts
            // as new.
            var runedRevitProducts = ReadRunedRevitProducts();
            var bIsInProductsAlready = runedRevitProducts.SearchInProducts(currentRevitProduct.Name);
            if (bIsInProductsAlready)
                return;

            // Example: an install path ending in "Revit 2014" gives "Autodesk Revit 2014".
            var productName = GetProductFullName(currentRevitProduct.InstallLocation);
            var bIsPrductNameNull = string.IsNullOrEmpty(productName);
            if (bIsPrductNameNull)
                return;

            var revitInPath = GetRevitInPath(productName);
            // Returns before recording the product, so a product whose Revit.ini does not exist
            // yet is tried again on a later call.
            var bIsRevitInExited = File.Exists(revitInPath);
            if (!bIsRevitInExited)
                return;

            /*
             * 3个逻辑
             * 1.读取RevitIn的文件夹
             * 2.动态添加BriraLinSamples路径
             * 3.覆盖RevityIn的文件
             * 4.在BriraLinProductRunFlag添加逻辑
             */
            try
            {
                //step01 read revitIn
                var readStrs = ReadRevitIn(revitInPath);

                //step03 overWrite revitIn txt
                OverWriteRevitIn(revitInPath, readStrs);
            }
            catch (Exception)
            {
                // 动态添加RevitIn失败，不关键。
            }
            finally
            {
                // Recording happens even if reading or rewriting Revit.ini threw, so a failed
                // rewrite is not retried for that product.
                runedRevitProducts.RevitProducts.Add(currentRevitProduct.Name);
            }

            //step04 写BriraLinProductRunFlag
            WriteRunedRevitProducts(runedRevitProducts);
        }

        /// <summary>
        ///  overwrite RevitIn.txt
        /// </summary>
        /// <param name="revitin"></param>
        /// <param name="readStr"></param>
        private static void OverWriteRevitIn(string revitin, List<string> readStr)
        {
            // Deleting first means no bytes of a longer old file remain; Encoding.Unicode writes
            // UTF-16 with a byte order mark, matching how ReadRevitIn reads it.
            File.Delete(revitin);
            using (var fileStream = new FileStream(revitin, FileMode.OpenOrCreate))
            {
                StreamWriter sw = new StreamWriter(fileStream, Encoding.Unicode);
                foreach (var str in readStr)
                {
                    sw.WriteLine(str);
                }
                sw.Flush();
                sw.Close();
                fileStream.Close();
            }
        }

        /// <summary>
        /// get the install product name to "Autodesk Revit 2014"
        /// </summary>
        /// <param name="installPath"></param>
        /// <returns></returns>
        private static string GetProductFullName(string installPath)
        {
            // Both separators are split on and empty parts dropped, so a trailing slash is
            // harmless: C:\Program Files\Autodesk\Revit 2014\ gives Revit 2014.
            string[] pathParts = installPath.Split(new[] {@"\", "/"}, StringSplitOptions.RemoveEmptyEntries);
            var length = pathParts.Length;
            if (length > 0)
                return string.Format("Autodesk {0}", pathParts[length - 1]);
            return string.Empty;
        }

        /// <summary>
        /// 获取RevitIn.txt的路径
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        private static string GetRevitInPath(string productName)
        {
            var appDataFolder =  Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Example: product Autodesk Revit 2014 gives <AppData>\Autodesk\Revit\Autodesk Revit
            // 2014\Journals\Revit.ini.
            return Path.Combine(appDataFolder, "Autodesk", "Revit", productName, "Journals", "Revit.ini");
        }

        /// <summary>
        /// read rvitin.text
        /// </summary>
        /// <param name="revitInPath"></param>
        /// <returns></returns>
        private static List<string> ReadRevitIn(string revitInPath)
        {
            var revitIn = new List<string>();
            var recentStrs = new List<string>();

            // FileMode.Open throws for a missing file; the caller checked existence first and
            // wraps this call in try.
            using (FileStream fileStream = new FileStream(revitInPath, FileMode.Open))
            {
                StreamReader streamReader = new StreamReader(fileStream, Encoding.Unicode);

                string strLine = String.Empty;
                while ((strLine = streamReader.ReadLine()) != null)
                {
                    // Drops the marker line that a previous rewrite added, so it is not
                    // duplicated.
                    if (strLine.Contains("RecentlyUsedBriralinSamples"))
                        continue;
                    // Matches entries such as MRUFile3 = "C:\m\a.rvt", where the value must be
                    // quoted; matched lines are taken out here and rebuilt later.
                    var bMatch = Regex.IsMatch(strLine, @"MRUFile(?:\d+)?\s*=\s*(?<filePath>("".*""))");
                    if (bMatch)
                    {
                        recentStrs.Add(strLine);
                        continue;
                    }
                    revitIn.Add(strLine);
                }
            }
            var briralinSamples = AnalysicsFileList(recentStrs);
            // The marker line and the rebuilt MRUFile lines go at the very end of the output,
            // after every other kept line.
            revitIn.Add("RecentlyUsedBriralinSamples");
            foreach (var recent in briralinSamples)
            {
                revitIn.Add(recent);
            }

            return revitIn;
        }

        /// <summary>
        /// 分析文件列表
        /// 插入文件列表
        /// 调整相关格式
        /// </summary>
        /// <param name="fileList"></param>
        /// <returns></returns>
        private static List<string> AnalysicsFileList(List<string> fileList)
        {
            var samples = ReadBriraLinSamples();
            var pathAdd = new List<string>();
            var count = samples.Paths.Count;
            foreach (var file in fileList)
            {
                // A line with more than one '=' splits into more than two parts and is dropped;
                // the kept value still has its quotes and any space after '='.
                var keyAndValue = file.Split(new []{"="},StringSplitOptions.RemoveEmptyEntries);
                
                if (keyAndValue.Length == 2)
                {
                    var filePath = keyAndValue[1];
                    // An existing entry is kept only when no sample path contains its value text.
                    if (samples.Paths.FirstOrDefault(fullPath => fullPath.Contains(filePath)) == null)
                    {
                        // Kept entries are numbered after the samples: with 2 samples, the first
                        // kept entry becomes MRUFile3.
                        pathAdd.Add(string.Format(@"MRUFile{0}={1}", ++count, filePath));
                    }
                }
            }
            var recentFiles = new List<string>();
            for (int i = 0; i < samples.Paths.Count; i++)
            {
                // Samples take numbers 1 to N, ahead of the kept entries.
                recentFiles.Add(string.Format(@"MRUFile{0}={1}", i + 1, samples.Paths[i]));
            }

            recentFiles.AddRange(pathAdd);
            return recentFiles;
        }

        #endregion RecentFileModify

        #region RunFileModify

        public static string RunedRevitProductsPath { get; private set; }

        /// <summary>
        /// read RunedRevitProducts from doc
        /// </summary>
        /// <returns></returns>
        private static RunedRevitProducts ReadRunedRevitProducts()
        {
            // Deserialize returns null for a missing or unreadable file.
            var runedRevitProducts = XmlUtils<RunedRevitProducts>.Deserialize(RunedRevitProductsPath);
            if (runedRevitProducts == null)
                runedRevitProducts = new RunedRevitProducts();
            return runedRevitProducts;
        }

        /// <summary>
        /// write RunedRevitProducts to doc
        /// </summary>
        /// <param name="runedRevitProducts"></param>
        private static void WriteRunedRevitProducts(RunedRevitProducts runedRevitProducts)
        {
            // The success flag from Serialize is ignored; Serialize creates the User folder when
            // it is missing.
            XmlUtils<RunedRevitProducts>.Serialize(runedRevitProducts, RunedRevitProductsPath);
        }

        #endregion RunFileModify

        #region BriraLinSamples

        /// <summary>
        /// read BriraLinSamples from doc
        /// </summary>
        /// <returns></returns>
        private static BriraLinSamples ReadBriraLinSamples()
        {
            var briralinSamples =
                XmlUtils<BriraLinSamples>.Deserialize(StartSetting.BriraLinSamplesConfigPath);
            if (briralinSamples != null)
            {
                var briraLinSampleFiles = new List<string>();
                foreach (var sampleName in briralinSamples.Paths)
                {
                    // Config entries are names relative to BriraLinSamplesFolder; entries whose
                    // file is missing are dropped.
                    var sampleFile = Path.Combine(StartSetting.BriraLinSamplesFolder, sampleName);

                    if (File.Exists(sampleFile))
                    {
                        briraLinSampleFiles.Add(sampleFile);
                    }
                }

                // After this step, Paths holds only the full paths of existing sample files.
                briralinSamples.Paths.Clear();
                briralinSamples.Paths.AddRange(briraLinSampleFiles);
            }
            else
            {
                // Without a readable samples config the sample list is empty, and
                // AnalysicsFileList just renumbers the kept entries from 1.
                briralinSamples =
                    new BriraLinSamples();
            }
            return briralinSamples;
        }

        #endregion BriraLinSamples
    }
}
