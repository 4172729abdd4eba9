using System.Collections.Generic;
using System.Linq;

namespace BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd
{
    /// <summary>
    /// 清单子目: a bill item of the bill chapters, with its features (特征) keyed by feature id.
    /// </summary>
    public class ItemQd : ItemBase
    {
        public ItemQd()
        {
            Features = new Dictionary<int, ItemFeature>();
        }

        /// <summary>
        /// 工作模式
        /// </summary>
        public override Enum.Mode Mode { get { return Enum.Mode.Qd; } }

        /// <summary>
        /// 项目特征
        /// </summary>
        public IDictionary<int, ItemFeature> Features { get; private set; }

        /// <summary>
        /// The item's features with their texts.
        /// </summary>
        public override IDictionary<ItemFeature, string> FeatureValues
        {
            get { return Features.Values.ToDictionary(f => f, f => f.Feature); }
        }

        /// <summary>
        /// 工作内容
        /// </summary>
        public string WorkContent { get; set; }

        /// <summary>
        /// 计算规则
        /// </summary>
        public string CalculateRule { get; set; }

        /// <summary>
        /// Whether the item is assembled (priced as a whole): its features are then read-only.
        /// </summary>
        public bool Assembled { get; set; }

        /// <summary>
        /// 扩展系数: the item's expansion coefficients, colon-separated.
        /// </summary>
        public string ExpandCoe { get; set; }
    }
}
