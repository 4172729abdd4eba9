/*
 * Exports a LiangDeductionCalculator subclass as an IDeductionCalculator for
 * ComponentType.StructureBeam under the key "SKNCQV". It overrides how deduction components are
 * chosen and replaces the deduction step.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.DeductionCalculators;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.StructureBeam, "SKNCQV")]
    public class QuanLiangSkncqvCalculator : LiangDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// The list object that the options expose is returned as is, without filtering, so every
        /// instance in i.InstanceList counts as a deduction component.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return i.InstanceList;
        }
        /// <summary>
        /// The body is empty, so the base method is not called and o is left unchanged.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

        }

        private bool IsHalfColumn(ModelInstance i)
        {
            return false;
        }
    }
}
