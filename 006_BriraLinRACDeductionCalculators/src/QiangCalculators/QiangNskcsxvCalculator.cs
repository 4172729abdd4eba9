/*
 * Computes the NSKCSXV component's volume by intersecting the component with the MEP components,
 * installations and components in its deduct set. DedcutCompoent requires model items, at least
 * one of which must be a GeometryWrapper. It intersects only when deduct components exist. Finally
 * it records the volume in o and copies the resulting CalcDetail onto the input instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKCSXV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNskcsxvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if(i.ComponentInstance.CalcDetail==null || i.ComponentInstance.CalcDetail.ModelItems==null||i.ComponentInstance.CalcDetail.ModelItems.Count==0) throw new BusinessException(ExceptionType.MathCannotGetComponentModelItems);
            var componentType = EnumHelper.GetEnumDisplayName<ComponentType>(i.ComponentInstance.InstanceType);
            var calcDetail = i.ComponentInstance.CalcDetail;
            // Only instances with a GeometryWrapper among their model items go on. The error
            // message is formatted with the description of ComponentType.CSSX, not with this
            // calculator's key.
            if (!calcDetail.ModelItems.Any(mitem => mitem is GeometryWrapper))
            {
                throw new BusinessException(ExceptionType.UnsupportCalc, string.Format(Resources.UnsupportCalc, ComponentType.CSSX.ToDescription()));
            }

            var deductComponents = GetAllDeductComponents(i);

            var insertComponents = new List<ModelInstance>() { i.ComponentInstance};

            var combineComponent = i.ComponentInstance;
            var firstCombineComponent = combineComponent;
            if (deductComponents.IsNotNullOrEmpty())
            {
                // The filter keeps MEP components, installations and components. Unlike the
                // NSKCQLV and NSKCQV calculators, it leaves out openings.
                combineComponent = CalculateHelper.ModelIntersectionCalc2(insertComponents[0], deductComponents.Where(x => x.IsMEPComponent || x.IsInstallation || x.IsComponent));

            }

            o.CompoentVolumn = combineComponent.CalcDetail.Volume;
            firstCombineComponent.CalcDetail = combineComponent.CalcDetail;
            if (firstCombineComponent.CalcDetail != null && firstCombineComponent.CalcDetail.Status == CalculateDetailStatus.CalculateSuccessful) firstCombineComponent.CalcDetail.Volume = combineComponent.CalcDetail.Volume;
        }
    }
}
