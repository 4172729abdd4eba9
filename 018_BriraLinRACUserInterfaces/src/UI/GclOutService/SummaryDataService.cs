/*
 * Saves a model's block professional categories as JSON and loads them back. Both directions build
 * the same directory and file name from the model owner and id, so a load reads what a save wrote.
 * The shared ProfessionalBrainAction instance is both the source and the target of the categories.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.Framework.Database;
using BriraLin.RAC.Common;
using BriraLin.RAC.Common.Extension;
using BriraLin.RAC.Core.Core.IO;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.UserInterfaces.UI.GclOutService
{
    /// <summary>
    /// Shared MEF export, so one instance serves all importers; the container sets CommonIoService
    /// on import.
    /// </summary>
    [Export(typeof(ISummaryDataService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SummaryDataService : ISummaryDataService
    {
        [Import]
        private ICommonIoService CommonIoService { get; set; }

        private string GetSummaryDataDirPath(IRevitModel model)
        {
            var modelOwnerID = CommonIoService.GetRevitModelOwner(model);
            // For owner "A" and model id 7 this yields "\A\7\SummaryData".
            return @"\" + modelOwnerID + @"\" + model.Id + @"\SummaryData";
        }

        /// <summary>
        /// 保存报表数据
        /// </summary>
        /// <param name="model"></param>
        public void SaveSummaryDatas(IRevitModel model)
        {
            var versionNumber = 0;
            var dirPath = GetSummaryDataDirPath(model);
            // The version is fixed at 0, so model 7 always maps to "7_ver0".
            var fileName = model.Id + @"_ver" + versionNumber;
            var ioService = new JsonIoService();
            var exportList = ProfessionalBrainAction.Instance.GetBlockProfessionalCategory(model);
            // An empty list writes no file, leaving any earlier file as it was.
            if (exportList.Count != 0)
            {
                var categoryHandler = new CategoryHandler();
                categoryHandler.AddCategories((List<DbCategory>)exportList);
                ioService.CreateJsonData(dirPath, fileName, categoryHandler);
            }
        }
        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <param name="model"></param>
        public void LoadSummaryDatas(IRevitModel model)
        {
            var versionNumber = 0;
            var dirPath = GetSummaryDataDirPath(model);
            var fileName = model.Id + @"_ver" + versionNumber;
            var ioService = new JsonIoService();
            var categoryHandler = ioService.ReadJsonData(dirPath, fileName);
            // A null result passes no categories back.
            if (categoryHandler != null)
            {
                ProfessionalBrainAction.Instance.LoadBlockProfessionalCategory(model, categoryHandler.Categories);
            }
        }
    }

}
