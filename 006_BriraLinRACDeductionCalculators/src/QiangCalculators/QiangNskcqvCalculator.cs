/*
 * Computes the NSKCQV component's volume from an intersection with its deduct components.
 * GetDeductComponents exposes the full set that the base helper finds. DedcutCompoent checks for
 * model items and builds a candidate list from the component plus its deduct components. It
 * filters that list, runs the intersection, writes the volume to o and puts the resulting
 * CalcDetail back on the input instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKCQV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskcqvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
       

        /// <summary>
        /// Returns every deduct component the base helper finds, without the component,
        /// installation or opening filter that DedcutCompoent applies later.
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            return GetAllDeductComponents(i);
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if(i.ComponentInstance.CalcDetail==null || i.ComponentInstance.CalcDetail.ModelItems==null||i.ComponentInstance.CalcDetail.ModelItems.Count==0) throw new BusinessException(ExceptionType.MathCannotGetComponentModelItems);
            var componentType = EnumHelper.GetEnumDisplayName<ComponentType>(i.ComponentInstance.InstanceType);
            var calcDetail = i.ComponentInstance.CalcDetail;

            var deductComponents = GetAllDeductComponents(i);
            var insertComponents = new List<ModelInstance>() {i.ComponentInstance};

            var combineComponent = i.ComponentInstance;
            var firstCombineComponent = combineComponent;
            // When there are no deduct components, combineComponent stays the input itself. The
            // reported volume is then the input's own, and the CalcDetail assignment below gives
            // the input back its own CalcDetail.
            if (deductComponents.IsNotNullOrEmpty() && insertComponents.IsNotNullOrEmpty())
            {
                // Reverse leaves the one-element list unchanged. Union then appends only the
                // deduct components not already present, so the input is in the candidate set
                // once. Example: insert [A] and deduct [B, A, C] give [A, B, C] before the filter.
                combineComponent = CalculateHelper.ModelIntersectionCalc2(insertComponents[0],
                    new List<ModelInstance>(insertComponents.ToArray()
                        .Reverse()
                        .Union(deductComponents)
                        .Where(x => x.IsComponent || x.IsInstallation || x.IsOpening))
                );
            }
            o.CompoentVolumn = combineComponent.CalcDetail.Volume;
            firstCombineComponent.CalcDetail = combineComponent.CalcDetail;
            if (firstCombineComponent.CalcDetail != null && firstCombineComponent.CalcDetail.Status == CalculateDetailStatus.CalculateSuccessful) firstCombineComponent.CalcDetail.Volume = combineComponent.CalcDetail.Volume;
        }

       
    }
}
