/*
 * Derives SBDBBSBD from the SBDBBSBDBLS total by removing the HuashuiVolume of a non-sloped floor,
 * or of a ceiling when no such floor is present; unlike the SBDBBS and SBDBLSD calculators it
 * derives from BaseLouTiDeductionCalculator.
 */
using Autodesk.Revit.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STBLTS, "SBDBLTSBD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSbdbltsbdCalculator : BaseLouTiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions input, InterResult results)
        {
            try
            {
                double volume;
                // SBDBBSBDBLS is the field LouTiSbdblsdCalculator writes, so if that value is not
                // available here the method returns and writes nothing.
                if (!results.TryGetSum(DeductionResultFields.SBDBBSBDBLS, out volume))
                    return;
                // Example: a total of 3.0 and a floor HuashuiVolume of 0.4 give 2.6, and any
                // ceiling is then ignored.
                var sstata = results.GetComponentDatas<FloorData>().Where(t => !t.isSlopeType).FirstOrDefault();
                if (sstata == null)
                {
                    var dStata = results.GetComponentDatas<CeilingData>().FirstOrDefault();
                    if (dStata == null)
                        return;
                    volume = volume - dStata.HuashuiVolume;
                }
                else
                {
                    volume = volume - sstata.HuashuiVolume;
                }
                results.SetDeductionData(DeductionResultFields.SBDBBSBD, volume);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown.
                Logger.LogError(ex, $"{GetType().FullName}.{m_ComType}");
            }
        }
    }
}
