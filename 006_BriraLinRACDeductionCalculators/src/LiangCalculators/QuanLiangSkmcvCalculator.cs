/*
 * Applies the same corner deduction to SKMCV instances. Member instances are skipped. For each
 * related SKMCVConerRelation, DeductStuffProp deducts every stuff item from o.Option.Prop.Result
 * under SKMCV_QuanLiang.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.DB.Component.Options;
using SKM;
using BriraLin.RAC.Core.Calculate.Statistics;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    /// <summary>
    /// With NonShared creation, the composition container builds a fresh calculator for each import
    /// instead of reusing one.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKMCV")]
    public class QuanLiangSkmcvCalculator : LiangDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            SKMCVInstance selfInstance = (SKMCVInstance)o.Instance;
            if (CheckCurrentBeMember(selfInstance))
            {
                return;
            }
            foreach (var relateInstance in selfInstance.RelatedInstances)
            {
                // The as cast gives null for related instances of any other type, so only corner
                // relations contribute. An instance with no such relations deducts nothing.
                var cornerRelation = relateInstance as SKMCVConerRelation;
                if (cornerRelation != null)
                {
                    foreach (var conerStuff in cornerRelation.Stuff)
                    {
                        DeductStuffProp(conerStuff, o.Option.Prop.Result, CompoentProperiesName.SKMCV_QuanLiang);
                    }
                }
            }
        }
    }
}
