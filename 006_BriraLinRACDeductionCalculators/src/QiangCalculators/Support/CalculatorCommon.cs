using System;
using System.Collections.Generic;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>Checks shared by the wall calculators.</summary>
    public static class CalculatorCommon
    {
        /// <summary>
        /// Whether the material is known and as dense as the structure (within 1 kg/m³); its density
        /// found is handed back (0 when unknown).
        /// </summary>
        public static bool CheckDensity(IDictionary<string, double> densities, double structureDensity, string materialName, out double density)
        {
            density = 0.0;
            if (materialName == null || !densities.TryGetValue(materialName, out density))
            {
                return false;
            }
            return Math.Abs(density - structureDensity) < 1.0;
        }
    }
}
