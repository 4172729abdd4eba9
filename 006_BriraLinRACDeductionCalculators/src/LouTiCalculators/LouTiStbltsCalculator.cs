/*
 * Produces the STBLTS deduction from the STBLTSBD total minus the first wall data's HuashuiVolume;
 * it is built on BaseLouTiDeductionCalculator and exported for STBLTS under the same key.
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
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STBLTS, "STBLTS")]
    public class LouTiStbltsCalculator : BaseLouTiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions input, InterResult results)
        {
            try
            {
                double stbltVolume;
                // A missing STBLTSBD total ends the method with nothing stored.
                if (!results.TryGetSum(DeductionResultFields.STBLTSBD, out stbltVolume))
                    return;
                WallData wData = results.GetComponentDatas<WallData>().FirstOrDefault();
                // Only the first wall data counts; with none, STBLTS is not written.
                if (wData == null)
                    return;

                stbltVolume = stbltVolume - wData.HuashuiVolume;

                results.SetDeductionData(DeductionResultFields.STBLTS, stbltVolume);
            }
            catch (Exception ex)
            {
                // Failures are logged with the type name and m_ComType rather than rethrown.
                Logger.LogError(ex, $"{GetType().FullName}.{m_ComType}");
            }
        }
    }
}
