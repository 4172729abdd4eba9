/*
 * Saves, saves-as and loads the project document for a model, handing the actual reading and
 * writing to the injected IProjectDataService. The default path is the model's project path plus
 * the extension for FileExtensionType.Document. Saves with no path do nothing, and save exceptions
 * are logged. If loading has no path or LoadProjectData returns false, InitProject fills the model
 * with defaults: mapping data, the document's levels, method templates and Mode.QD calculation
 * data.
 */
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.IO;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Common.Extension;

using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Enum;
using System.Data.OleDb;

namespace BriraLin.RAC.IOServices.ProjectService
{
    [Export(typeof(IProjectService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProjectService : IProjectService
    {
        /// <summary>
        /// Assigned once by MEF constructor injection and used by every save and load.
        /// </summary>
        private readonly IProjectDataService _projectDataService;

        #region 构造方法

        /// <summary>
        /// Marked as the importing constructor so MEF supplies the data service even though the
        /// constructor is internal.
        /// </summary>
        [ImportingConstructor]
        internal ProjectService(IProjectDataService projectDataService)
        {
            _projectDataService = projectDataService;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 存储项目文件
        /// </summary>
        public void SaveProject(IRevitModel model)
        {
            var filePath = GetPath(model);
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            try
            {
                _projectDataService.SaveProjectData(model, filePath);
            }
            catch (Exception e)
            {
                FrameworkSetting.Logger.Error(e);
            }
        }
        /// <summary>
        /// 另存项目文件
        /// </summary>
        /// <param name="model">创建或者修改项目的窗口模型</param>
        /// <param name="filePath">文件名</param>
        public void SaveAsProject(IRevitModel model, string filePath)
        {
            // The caller's path is used exactly as given; no extension is appended.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            try
            {
                // Exceptions from saving are logged and not rethrown, the same as in SaveProject.
                _projectDataService.SaveProjectData(model, filePath);
            }
            catch (Exception e)
            {
                FrameworkSetting.Logger.Error(e);
            }
        }
        /// <summary>
        /// 读取项目文件
        /// </summary>
        public void LoadProject(IRevitModel model)
        {
            var filePath = GetPath(model);
            // The && short-circuits, so LoadProjectData runs only when there is a path. A missing
            // path and a false result both fall through to InitProject.
            if (!string.IsNullOrEmpty(filePath)
                && _projectDataService.LoadProjectData(model, filePath))
            {
                return;
            }

            InitProject(model);
        }
        /// <summary>
        /// 初始化项目数据表
        ///     <remarks>
        ///         在读取项目文件失败的情况下执行
        ///     </remarks>
        /// </summary>
        private void InitProject(IRevitModel model)
        {
            //  初始化默认参数记录表
            var ioService = MefContainer.Container.GetExportedValue<ICommonIoService>();
            // Default mapping data is loaded only when an ICommonIoService export resolves.
            if(ioService != null)
            {
                ioService.LoadDefaultMappingData(model.ModelMappingData);
            }
            // 楼层：文档的标高
            model.ProjLayerMgr.ModifyLevels(model.ModelDoc.GetAllElements().OfType<ILevel>().ToList());
            // 做法模板及清单的计算数据（定额的读取 CalDataService 不在此版本中）
            var softwareData = MefContainer.Container.GetExportedValue<ISoftwareDataService>();
            softwareData.LoadMethodTemplate(model);
            // Only Mode.QD calculation data is loaded here.
            softwareData.LoadCalDbData(Mode.QD, model);
        }
        #endregion

        #region 获取路径
        /// <summary>
        /// Returns null when the model has no project path; both SaveProject and LoadProject check
        /// for this.
        /// </summary>
        private string GetPath(IRevitModel model)
        {
            string filePath = model.GetProjectFilePathWithoutExtension();
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }

            var extensionName = ExtensionManager.GetExtensionName(FileExtensionType.Document);
            return filePath + extensionName;
        }  
        #endregion
    }
}
