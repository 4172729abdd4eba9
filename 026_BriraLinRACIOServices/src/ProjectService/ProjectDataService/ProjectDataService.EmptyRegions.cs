using BriraLin.RAC.Core.Core.IO;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.Framework.Database;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Core.CalDbManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;

namespace BriraLin.RAC.IOServices.ProjectService.ProjectDataService
{
    [Export(typeof(IProjectDataService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ProjectDataService : IProjectDataService
    {
        #region 私有字段&导入接口

        #endregion

        #region 加载材料数据

        #endregion

        #region 加载工料机数据

        #endregion

        #region 加载输出模板数据

        #endregion

        #region 加载费用模板信息

        #endregion

        #region 安全措施文件编辑
        #endregion

        #region 加载取费模板数据

        #endregion

        #region 加载构件数据

        #endregion
    }
}
