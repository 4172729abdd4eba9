/*
 * Derives the SBDBBS deduction by subtracting a HuashuiVolume from the SUM total; MEF exports it
 * for the STBLTS component type under the key SBDBBS and creates a new instance per import.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STBLTS, "SBDBBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiSbdbbsCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions input, InterResult results)
        {
            try
            {
                double volume;
                // Without a SUM total nothing is written, not even zero.
                if (!results.TryGetSum(DeductionResultFields.SUM, out volume))
                    return;
                // A non-sloped floor takes priority, and the first ceiling is used only when no
                // such floor exists; e.g. SUM 12.5 with a floor HuashuiVolume of 0.8 stores 11.7.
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
                results.SetDeductionData(DeductionResultFields.SBDBBS, volume);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the type name and m_ComType and swallowed, leaving
                // SBDBBS unset.
                Logger.LogError(ex, $"{GetType().FullName}.{m_ComType}");
            }
        }
    }
}
