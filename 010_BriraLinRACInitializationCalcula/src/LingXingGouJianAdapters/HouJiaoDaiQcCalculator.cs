/*
 * Produces the QC value, the volume from HouJiaoDaiCommonCalculator.GetVolume, rounded to six
 * decimals under a fixed GUID key. Exceptions from GetVolume, such as a missing component
 * instance, propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.LingXingGouJianAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.xzh_houjiao_qb, "QC")]
    public class HouJiaoDaiQcCalculator : HouJiaoDaiCommonCalculator, IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions options)
        {
            double volume = GetVolume(options.ComponentGeometry, options);

            IDictionary<Guid, string> dic = new Dictionary<Guid, string>();
            // Rounding is done here because GetVolume returns the converted volume unrounded; when
            // no face pair is found, the stored string is 0.
            dic[new Guid("aec30962-8918-4119-aec4-6e311948c218")] = Math.Round(volume, 6).ToString();
            return new InterResult(dic);
        }
    }
}
