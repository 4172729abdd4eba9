/*
 * Produces the LC value, the component length from CalculationHelper.GetLength, stored under the
 * XZH_HOUJIAO_DAI_GUID key with no geometry work and no rounding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LingXingGouJianAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.xzh_houjiao_qb, "LC")]
    public class HouJiaoDaiLcCalculator : BaseCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            var guiseLength = CalculationHelper.GetLength(options);

            var dic = new Dictionary<Guid, string>();
            // The length is written with ToString as returned, so it keeps every decimal GetLength
            // produces, formatted with the current culture.
            dic[DatumConst.XZH_HOUJIAO_DAI_GUID] = guiseLength.ToString();

            return new InterResult(dic);
        }
    }
}
