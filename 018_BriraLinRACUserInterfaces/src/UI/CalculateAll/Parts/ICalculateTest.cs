using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Common.Utils
{
    /// <summary>
    /// One pass of the calculation over one batch of components (the batch StatisticsTest hands on).
    /// </summary>
    public interface ICalculateTest
    {
        void InitParam(KeyValuePair<ComponentType, IList<ModelInstance>> controlParam);

        object Calculate();
    }
}
