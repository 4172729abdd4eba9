/*
 * One overlap found by the common check: the two components and the horizontal overlap length in
 * feet.
 */
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Modeling.Core.ModelCheck.Core
{
    /// <summary>
    /// 通用检查找到的一处重叠：同组的两个构件和重叠部分的水平长度（内部单位）
    /// </summary>
    public class Information
    {
        public ModelInstance Component { get; set; }

        public ModelInstance OtherComponent { get; set; }

        public double OverlapLength { get; set; }
    }
}
