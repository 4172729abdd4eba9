/*
 * Reports overlaps between components of one kind. The shared grouping and overlap search
 * (GetModelCheckResult) find every overlap. This rule keeps only those whose horizontal overlap
 * length exceeds the item's limit in millimetres, and at most MaxCount of them.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;

namespace BriraLin.RAC.ModelCheck.Impl.Checkers
{
    /// <summary>
    /// 构件重叠：同类构件相互重叠，重叠长度大于精度(mm)时报告（主体结构、二次结构、其他构件各自之间）
    /// </summary>
    [CodeExport(typeof(IModelChecker), NameRuleValue.Overlap)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class OverlapChecker : BaseImport, IModelChecker
    {
        public IList<IrregularInformation> Check(IList<ModelInstance> instances, IModelCheckOption option)
        {
            // Only components with a Revit element are checked. The document title is taken from
            // the first one, or is null when none is placed.
            var placed = instances.Where(i => i.Element != null).ToList();
            var document = placed.Select(i => i.Document).FirstOrDefault();
            var result = this.GetModelCheckResult(placed, option, document == null ? null : document.Title);
            var accuracy = GetAccuracy(option);
            // Take is applied after the length filter, so MaxCount limits the reports themselves,
            // not the overlaps found.
            return (from information in result.InformationList
                    let length = this.Millimeters(information.OverlapLength)
                    where length > accuracy
                    select new IrregularInformation
                    {
                        ModelInstance = information.Component,
                        CheckedComponent = information.Component,
                        OtherComponents = new List<ModelInstance> { information.OtherComponent },
                        ComponentTypeName = information.Component.ComponentDefine.Name,
                        ComponentInstanceParam = information.Component.Element.Name,
                        Message = string.Format("与{0}重叠{1:0}mm", information.OtherComponent.Element.Name, length)
                    }).Take(result.MaxCount).ToList();
        }
    }
}
