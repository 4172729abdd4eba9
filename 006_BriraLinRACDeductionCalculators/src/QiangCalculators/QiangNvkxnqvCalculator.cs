/*
 * Supplies a Qiang deduction calculator keyed "NVKXNQV" whose GetDeductComponents returns null for
 * any options.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.Qiang, "NVKXNQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNvkxnqvCalculator : BaseDeductionCalculator, IDeductionCalculator
    {
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return null;
        }

        /// <summary>
        /// Gives true or false as CalculatorCommon.CheckDensity decides, using the inherited
        /// _dataBase, the StructureDensity of the inherited _deuductor and the instance's material
        /// name.
        /// </summary>
        private bool CheckSample(ModelInstance i)
        {
            // CheckDensity needs this out variable, but its value is dropped once the call
            // returns.
            double materials;
            // A null instance or a null ComponentMaterial throws NullReferenceException before
            // CheckDensity runs.
            return CalculatorCommon.CheckDensity(_dataBase , _deuductor.StructureDensity , i.ComponentMaterial.MaterialName , out materials);
        }
    }
}
