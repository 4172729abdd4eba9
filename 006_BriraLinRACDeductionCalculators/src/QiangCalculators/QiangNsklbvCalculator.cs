/*
 * Computes the NSKLBV component's volume by intersecting the component with the MEP components,
 * installations and components in its deduct set. DedcutCompoent requires model items, including
 * at least one GeometryWrapper. It then always runs the intersection, stores the resulting volume
 * in o and stores the resulting CalcDetail on the input instance.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.RST, "NSKLBV")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangNsklbvCalculator : BaseQiangCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            if(i.ComponentInstance.CalcDetail==null || i.ComponentInstance.CalcDetail.ModelItems==null||i.ComponentInstance.CalcDetail.ModelItems.Count==0) throw new BusinessException(ExceptionType.MathCannotGetComponentModelItems);

            var componentType = EnumHelper.GetEnumDisplayName<ComponentType>(i.ComponentInstance.InstanceType);
            var calcDetail = i.ComponentInstance.CalcDetail;
            // Rejects any model item list that has no GeometryWrapper. The message names
            // ComponentType.CSSX rather than this calculator's key.
            if (!calcDetail.ModelItems.Any(mitem => mitem is GeometryWrapper))
            {
                throw new BusinessException(ExceptionType.UnsupportCalc, string.Format(Resources.UnsupportCalc, ComponentType.CSSX.ToDescription()));
            }

            var deductComponents = GetAllDeductComponents(i);
            var insertComponents = new List<ModelInstance>() { i.ComponentInstance }; ;

            var combineComponent = i.ComponentInstance;
            var firstCombineComponent = combineComponent;
            // No emptiness check comes before this call, so the intersection runs even when
            // GetAllDeductComponents finds nothing. The NSKCSXV calculator keeps the input
            // unchanged in that case.
            var component = CalculateHelper.ModelIntersectionCalc2(insertComponents[0], deductComponents.Where(x => x.IsMEPComponent || x.IsInstallation || x.IsComponent));
            combineComponent = component;
        
            o.CompoentVolumn = combineComponent.CalcDetail.Volume;
            // Because firstCombineComponent is i.ComponentInstance, the intersection's CalcDetail
            // replaces the input's own.
            firstCombineComponent.CalcDetail = combineComponent.CalcDetail;
            if (firstCombineComponent.CalcDetail != null && firstCombineComponent.CalcDetail.Status == CalculateDetailStatus.CalculateSuccessful) firstCombineComponent.CalcDetail.Volume = combineComponent.CalcDetail.Volume;
        }
    }
}
