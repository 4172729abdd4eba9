/*
 * Makes BaseDeductionCalculator's behaviour available under component type SHKJV and key "VKHJV",
 * with nothing overridden.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.DeductionCalculators.JiChuCalculators
{
    /// <summary>
    /// NonShared gives each import its own instance, so instance fields are not carried between
    /// requests.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SHKJV, "VKHJV")]
    public class TiaoJiVKHJVCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public TiaoJiVKHJVCalculator()
        {
        }
    }
}
