using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Core.Shapshot
{
    /// <summary>
    /// A property the current project model's components carry, by name (a column the plan grid may show).
    /// </summary>
    public class PropSnapshot
    {
        public PropSnapshot(string paramName)
        {
            ParamName = paramName;
        }

        public string ParamName { get; private set; }
    }

    /// <summary>
    /// The properties of the current project model's components: their elements' parameters and their calculated results.
    /// </summary>
    public static class PropSnapshotExtensions
    {
        /// <summary>
        /// The parameters of the elements of the current model's component instances, one per name.
        /// </summary>
        public static IList<PropSnapshot> GetSubsidiaryProps(this IRevitModelManager manager)
        {
            return Instances(manager)
                .Where(i => i.Instance != null && i.Instance.Parameters != null)
                .SelectMany(i => i.Instance.Parameters.Where(p => p.Definition != null).Select(p => p.Definition.Name))
                .Distinct().Select(n => new PropSnapshot(n)).ToList();
        }

        /// <summary>
        /// The results calculated for the current model's component instances, one per name.
        /// </summary>
        public static IList<PropSnapshot> GetOtherProps(this IRevitModelManager manager)
        {
            return Instances(manager)
                .Where(i => i.AnalysisStatus != null && i.AnalysisStatus.Results != null)
                .SelectMany(i => i.AnalysisStatus.Results.Keys)
                .Distinct().Select(n => new PropSnapshot(n)).ToList();
        }

        static IEnumerable<DB.Component.Instances.ModelInstance> Instances(IRevitModelManager manager)
        {
            var model = manager == null ? null : manager.CurrentModel;
            if (model == null || model.ModelComponentManager == null)
                return Enumerable.Empty<DB.Component.Instances.ModelInstance>();
            return model.ModelComponentManager.GetAllComponentInstances();
        }
    }
}
