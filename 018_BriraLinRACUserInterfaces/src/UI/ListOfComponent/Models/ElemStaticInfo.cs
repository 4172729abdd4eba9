using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.UserInterfaces.UI.ListOfComponent.Models
{
    /// <summary>
    /// One calculated quantity of one component of a define: what the component list and the
    /// component's detail window show of it.
    /// </summary>
    public class ElemStaticInfo
    {
        public string InstanceName { get; set; }

        public string PropertyName { get; set; }

        public double Value { get; set; }

        /// <summary>
        /// The calculated results of the define's components in the model, by component and
        /// result name; none for no define.
        /// </summary>
        public static IList<ElemStaticInfo> Of(ComponentDefine define, IRevitModel model)
        {
            if (define == null || model == null) return new List<ElemStaticInfo>();
            return model.ModelComponentManager.GetComponentInstances(define)
                .Where(instance => instance.AnalysisStatus != null)
                .SelectMany(instance => instance.AnalysisStatus.Results
                    .OrderBy(result => result.Key)
                    .Select(result => new ElemStaticInfo { InstanceName = instance.Name, PropertyName = result.Key, Value = result.Value.Value }))
                .ToList();
        }
    }
}
