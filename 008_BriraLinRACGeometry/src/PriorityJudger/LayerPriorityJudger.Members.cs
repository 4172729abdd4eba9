/*
 * Finds a component's floor index, which is the position of its element's level among all of the
 * document's levels sorted from lowest elevation.
 */
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    public partial class LayerPriorityJudger
    {
        /// <summary>
        /// 构件所在楼层的序号：文档中的标高按标高值从低到高排序后，构件标高的位置；没有标高时为 -1。
        /// </summary>
        private int GetLayer(ModelInstance componentInstance)
        {
            var element = componentInstance.Instance;
            if (element == null || element.LevelId == null || element.Document == null)
            {
                return -1;
            }
            var levels = element.Document.GetAllElements().OfType<ILevel>().OrderBy(l => l.Elevation).ToList();
            // Ids are compared by integer value. With levels at 0, 3 and 6, a component on the
            // level at 3 gets index 1, and an unmatched id gives -1.
            return levels.FindIndex(l => l.Id != null && l.Id.IntegerValue == element.LevelId.IntegerValue);
        }
    }
}
