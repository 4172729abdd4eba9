/*
 * Deducts for SKTCV instances. For a non-member instance, each stuff item of every related
 * SKTCVCornerRelation goes to DeductStuffProp against the current result property, keyed by the
 * CompoentProperiesName value given in the loop.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

using BriraLin.RAC.Core.DB.Component.Instances;
using System.Runtime.CompilerServices;
using BriraLin.RAC.Core.Calculate.Statistics;
using SKM;

namespace BriraLin.RAC.DeductionCalculators.LiangCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IDeductionCalculator), ComponentType.QuanLiang, "SKTCV")]
    public class QuanLiangSktcvCalculator : LiangDeductionCalculator,IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {

            // Any instance that is not an SKTCVInstance throws InvalidCastException here, before
            // any deduction runs.
            SKTCVInstance selfInstance = (SKTCVInstance)o.Instance;
            if (CheckCurrentBeMember(selfInstance))
            {
                return;
            }
           
            // Related instances are walked in collection order. Relations of other types are
            // skipped by the as cast and the null check.
            foreach (var relateInstance in selfInstance.RelatedInstances)
            {
                var cornerRelation = relateInstance as SKTCVCornerRelation;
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
