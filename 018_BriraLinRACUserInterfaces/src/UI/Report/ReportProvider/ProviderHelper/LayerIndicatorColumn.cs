/*
 * Builds one indicator column per floor layer. Each column holds one value per item, computed by a
 * function the caller supplies, plus optional extra info for that layer. Every column built here
 * spans a single layer. Equality and hashing look only at ExtraInfo, so columns with equal extra
 * info count as equal whatever their span or values.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.UserInterfaces.UI.Report.ReportProvider.ProviderHelper
{
    /// <summary>
    /// 按楼层统计的 indicator 列
    /// </summary>
    /// <typeparam name="TExtraInfo"></typeparam>
    public class LayerIndicatorColumn<TExtraInfo>
    {
        public TExtraInfo ExtraInfo { get; set; }

        /// <summary>
        /// 跨越的子列起始索引（从0开始）
        /// </summary>
        public int StartLayerIndex { get; set; }

        /// <summary>
        /// 跨越的子列结束索引（从0开始）
        /// </summary>
        public int EndLayerIndex { get; set; }

        public IList<double> IndicatorValues { get; private set; }

        /// <summary>
        /// For example, 3 layers and 2 items give 3 columns. Column i has start and end index i and
        /// holds createIndicatorFunc(item0, layer i) followed by createIndicatorFunc(item1, layer
        /// i), so the function runs layers times items times.
        /// </summary>
        public static IList<LayerIndicatorColumn<TExtraInfo>> GetLayerColumns<T>(IList<Layer> layers,
            IList<T> items, 
            System.Func<T, Layer, double> createIndicatorFunc,
            System.Func<Layer, TExtraInfo> extraInfoFunc = null)
        {
            var result = new List<LayerIndicatorColumn<TExtraInfo>>(layers.Count);
            for (var i = 0; i < layers.Count; i++)
            {
                var layer = layers[i];
                var indicators = new List<double>(items.Count);
                for (var j = 0; j < items.Count; j++)
                {
                    var item = items[j];
                    // 将统计的项对应到每个楼层的列上
                    indicators.Add(createIndicatorFunc(item, layer));
                }
                var curLayerCol = new LayerIndicatorColumn<TExtraInfo>
                {
                    StartLayerIndex = i,
                    EndLayerIndex = i,
                    IndicatorValues = indicators,
                    ExtraInfo = extraInfoFunc != null ? extraInfoFunc(layer) : default(TExtraInfo)
                };
                result.Add(curLayerCol);
            }
            return result;
        }

        public override bool Equals(object obj)
        {
            var other = obj as LayerIndicatorColumn<TExtraInfo>;
            if (other == null) return false;
            // The static object.Equals treats two nulls as equal and one null as unequal.
            return Equals(ExtraInfo, other.ExtraInfo);
        }

        public override int GetHashCode()
        {
            return ExtraInfo == null ? 0 : ExtraInfo.GetHashCode();
        }
    }

    /// <summary>
    /// Non-generic shorthand for columns whose extra info is typed as object.
    /// </summary>
    public class LayerIndicatorColumn : LayerIndicatorColumn<object>
    {
    }
}
