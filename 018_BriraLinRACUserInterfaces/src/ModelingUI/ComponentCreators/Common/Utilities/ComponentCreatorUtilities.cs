using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Utilities
{
    /// <summary>
    /// How a model edit of a screen ended.
    /// </summary>
    public enum ExecuteResult
    {
        Failed,
        Success,
        Cancelled,
    }

    /// <summary>
    /// Names of the lintel and sill screens.
    /// </summary>
    public static class AppConstants
    {
        public const string GuoLiangChuangTaiTitle = "过梁窗台布置";
    }

    /// <summary>
    /// The groups of component types.
    /// </summary>
    public static class ComponentExtendUtility
    {
        /// <summary>
        /// The name of the group (门窗 for openings and their lintels, 其他 for others ...).
        /// </summary>
        public static string GetGroupName(ComponentGroupID group)
        {
            switch (group)
            {
                case ComponentGroupID.Group_MenChuang: return "门窗";
                case ComponentGroupID.Group_Liang: return "梁";
                case ComponentGroupID.Group_Qiang: return "墙";
                case ComponentGroupID.Group_Zhu: return "柱";
                case ComponentGroupID.Group_Ban: return "板";
                case ComponentGroupID.Group_ZhuangShi: return "装饰";
                default: return "其他";
            }
        }
    }

    /// <summary>
    /// Builds the layout requests of the lintel and sill screens.
    /// </summary>
    public static class ComponentCreator
    {
        /// <summary>
        /// The request over the walls' openings, by the selected rule (the current rule when none
        /// is selected), on the storey.
        /// </summary>
        public static GuoLiangChuangTaiAutoLayoutRequest CreateGuoLiangChuangTaiAutoLayoutInfos(IList<WallOpeningInfo> openings, IList<ModelInstance> walls,
            GuoLiangChuangTaiRuleData selectedRule, GuoLiangChuangTaiRuleData currentRule, string levelName)
        {
            var wallIds = new HashSet<System.Guid>(walls.Select(w => w.Id));
            return new GuoLiangChuangTaiAutoLayoutRequest
            {
                Walls = openings.Where(o => wallIds.Contains(o.Wall.Id)).ToList(),
                Rule = selectedRule ?? currentRule,
                LevelName = levelName,
            };
        }

        /// <summary>
        /// The request over the selected elements: the selected walls with all their openings and
        /// the walls of the selected openings with those openings.
        /// </summary>
        public static GuoLiangChuangTaiAutoLayoutRequest CreateGuoLiangChuangTaiAutoLayoutInfos(IList<IElement> selected, IList<ModelInstance> walls,
            GuoLiangChuangTaiRuleData selectedRule, GuoLiangChuangTaiRuleData currentRule, string levelName)
        {
            var ids = new HashSet<string>(selected.Select(e => e.UniqueId));
            var provider = BriraLin.Framework.MefContainer.Container.GetExportedValue<Interfaces.IBaseCommonProvider>();
            var found = new List<WallOpeningInfo>();
            foreach (ModelInstance wall in walls)
            {
                IList<Service.ModelInstanceWithOpeningInfo> openings = provider.GetDoorOrWindowWithInfoInWall(wall);
                if (!ids.Contains(wall.Instance.UniqueId))
                {
                    openings = openings.Where(o => ids.Contains(o.ModelInstance.Instance.UniqueId)).ToList();
                }
                if (openings.Count > 0)
                {
                    found.Add(new WallOpeningInfo { Wall = wall, Openings = openings });
                }
            }
            return new GuoLiangChuangTaiAutoLayoutRequest { Walls = found, Rule = selectedRule ?? currentRule, LevelName = levelName };
        }
    }
}
