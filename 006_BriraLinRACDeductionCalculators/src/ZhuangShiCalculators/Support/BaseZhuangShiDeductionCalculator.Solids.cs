using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Utils;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>
        /// The result less what each solid takes out of its component (area for a finish, else
        /// volume), recorded by the cutting component's kind.
        /// </summary>
        protected void DeductionSolid(InterResult target, List<Solid> solids)
        {
            var host = target == null ? null : target.Instance;
            if (host == null)
            {
                return;
            }
            foreach (var solid in solids)
            {
                var amount = IsFaceComponent(host) ? GetDeductArea(host, solid.Component) : GetDeductVolume(host, solid.Component);
                DeductionDicVal(((int)solid.Component.ComponentType).ToString(), amount, target);
            }
        }
    }
}
