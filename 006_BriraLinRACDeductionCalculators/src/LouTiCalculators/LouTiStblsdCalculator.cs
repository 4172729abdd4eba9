/*
 * Subtracts the HuashuiVolume of the first wall data from the STBLTSBDBLSD total and stores the
 * result as STBLSD; it is exported for STBLTS under the key STBLSD.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.STBLTS, "STBLSD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiStblsdCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions input, InterResult results)
        {
            try
            {
                double stbltVolume;
                // If the total is missing, or no wall data is present below, the method returns
                // without writing STBLSD.
                if (!results.TryGetSum(DeductionResultFields.STBLTSBDBLSD, out stbltVolume))
                    return;
                WallData wData = results.GetComponentDatas<WallData>().FirstOrDefault();
                if (wData == null)
                    return;

                // Example: 5.0 minus a wall HuashuiVolume of 1.2 stores 3.8; no floor or ceiling
                // is considered.
                stbltVolume = stbltVolume - wData.HuashuiVolume;

                results.SetDeductionData(DeductionResultFields.STBLSD, stbltVolume);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed.
                Logger.LogError(ex, $"{GetType().FullName}.{m_ComType}");
            }
        }
    }
}
