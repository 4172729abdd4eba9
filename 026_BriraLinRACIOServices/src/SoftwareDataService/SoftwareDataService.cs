/*
 * Offers software configuration and calculation data operations as one shared MEF export. Loading
 * calculation data is forwarded to the imported calculation service for a mode and Revit model,
 * and the save is then queued on a thread pool worker. The configuration and logger table methods
 * have empty bodies, and saving configuration only calls the clearing method.
 */
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.IO;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.IOServices.SoftwareDataService
{
    //http://msdn.microsoft.com/en-us/library/dd460648(VS.100).aspx
    [Export(typeof(ISoftwareDataService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SoftwareDataService : ISoftwareDataService
    {
        /// <summary>
        /// MEF composition fills these properties, and because the class is shared, every importer
        /// gets the same instance and services.
        /// </summary>
        [Import]
        ICalDataService CalService { get; set; }
        [Import]
        ICalDbDataManager CalDbDataManager { get; set; }
        [Import]
        ISoftwareConfigService SoftwareConfigService { get; set; }
        [Import]
        ICommonIoService CommonIoService { get; set; }
        [Import]
        CalDataConverters.ICalDataConverter DataConverter { get; set; }

        #region Database Methods

        /// <summary>
        /// 创建日志数据表（通用表？？？）
        /// </summary>
        public void CreateLoggerDbTable()
        {
        }
        /// <summary>
        /// 加载系统配置文件数据到对应字典(策略极其复杂，抛弃不要了。)
        /// </summary>
        public void LoadSoftwareData()
        {
        }
        /// <summary>
        /// 保存系统配置数据到文件（与内存没有衔接）
        /// </summary>
        public void SaveSoftwareData()
        {
            ClearSoftwareData();
        }
        /// <summary>
        /// 清除系统配置在数据库中存储的数据，持久化到文件时才调用
        /// </summary>
        public void ClearSoftwareData()
        {
        }
        #endregion

        #region Cal Code

        /// <summary>
        /// 加载系数数据
        /// </summary>
        public void LoadCalDbData(Core.DB.Enum.Mode calMode, Core.Core.RevitModel.IRevitModel revitModel)
        {
            CalService.LoadCalData(calMode, revitModel);

            // The caller is not made to wait: the save may still be running when this method
            // returns, and nothing here reports when it finishes.
            System.Threading.ThreadPool.QueueUserWorkItem(a => SaveCalData());
        }
        /// <summary>
        /// 内部保存数据
        /// </summary>
        private void SaveCalData()
        {
            CalService.SaveCalData();
        }
        #endregion


    }
}
