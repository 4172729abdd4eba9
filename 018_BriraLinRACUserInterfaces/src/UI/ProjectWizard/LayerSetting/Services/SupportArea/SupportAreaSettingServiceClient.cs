using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Services.SupportAreaSettingService.Services
{
    /// <summary>
    /// The storey types (楼层类型) a storey's mark (尺寸标注) names. This product keeps no separate
    /// storey-type library: a mark names a type when a storey of the current project carries it.
    /// </summary>
    public class SupportAreaSettingServiceClient
    {
        private static readonly SupportAreaSettingServiceClient instance = new SupportAreaSettingServiceClient();

        public static SupportAreaSettingServiceClient GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Whether a storey of the current project has that mark.
        /// </summary>
        public bool LevelTypeIsExistsByMark(string mark)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.CurrentModel;
            return model != null && model.ProjLayerMgr.Layers.Any(l => l.Instruction == mark);
        }
    }
}
