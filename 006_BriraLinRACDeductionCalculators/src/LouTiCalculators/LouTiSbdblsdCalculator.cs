/*
 * Takes the SBDBBSBDBLSBD total and subtracts the HuashuiVolume of the first non-sloped floor or,
 * failing that, of the first ceiling, then stores the result as SBDBBSBDBLS; it is exported for
 * STBLTS under the key SBDBLSD.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STBLTS, "SBDBLSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSbdblsdCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions input, InterResult results)
        {
            try
            {
                double volume;
                // Returns without writing anything when the input total is missing.
                if (!results.TryGetSum(DeductionResultFields.SBDBBSBDBLSBD, out volume))
                    return;
                var sstata = results.GetComponentDatas<FloorData>().Where(t => !t.isSlopeType).FirstOrDefault();
                if (sstata == null)
                {
                    var dStata = results.GetComponentDatas<CeilingData>().FirstOrDefault();
                    // With neither a non-sloped floor nor a ceiling there is nothing to subtract,
                    // and the output stays unset.
                    if (dStata == null)
                        return;
                    volume = volume - dStata.HuashuiVolume;
                }
                else
                {
                    volume = volume - sstata.HuashuiVolume;
                }
                // This output field name is the one LouTiSbdbltsbdCalculator reads as its input
                // total.
                results.SetDeductionData(DeductionResultFields.SBDBBSBDBLS, volume);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so no partial result is stored.
                Logger.LogError(ex, $"{GetType().FullName}.{m_ComType}");
            }
        }
    }
}
