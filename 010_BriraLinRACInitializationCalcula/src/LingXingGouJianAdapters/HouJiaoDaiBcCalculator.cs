/*
 * Produces the BC value: the side-face area from HouJiaoDaiCommonCalculator divided by the
 * component length. The result is rounded to six decimals and returned in an InterResult under the
 * XZH_HOUJIAO_DAI_GUID key.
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
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.xzh_houjiao_qb, "BC")]
    public class HouJiaoDaiBcCalculator : HouJiaoDaiCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            double sideFacesArea = GetSideFacesArea(options.ComponentGeometry, options);
            double length = CalculationHelper.GetLength(options);

            // Side area over length, rounded to six places. For example, an area of 3.6 over a
            // length of 1.2 gives 3.0. Double division does not throw, so a zero length yields
            // infinity or NaN.
            double squareMeters = Math.Round(sideFacesArea / length, 6);

            IDictionary<Guid, string> dic = new Dictionary<Guid, string>();
            // ToString formats the number with the current culture.
            dic[DatumConst.XZH_HOUJIAO_DAI_GUID] = squareMeters.ToString();

            return new InterResult(dic);
        }

    }


}
