using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    public partial class BaseQiangCalculator
    {
        /// <summary>The windows and doors (and wall holes) meeting the wall, to deduct at their real size.</summary>
        protected IList<ModelInstance> GetDeductWAAA(ModelInstance wall)
        {
            return CurrentModel.GetIntersectComponents(wall).Where(c => OpeningTypes.Contains(c.ComponentType)).Where(IsDeductComponent).ToList();
        }
    }
}
