using System;
using System.Linq;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.InitializationCalculators.ZhuCalculators
{
    /// <summary>
    /// What the column arithmetic reads (heights in metres): the slab the column stands in (its type
    /// is the slab's component code, its thickness the slab's height), the project's wall height,
    /// and the model the column belongs to.
    /// </summary>
    public partial class ZhuCommonCalculator
    {
        /// <summary>
        /// The model's instances (the domain the root of a column is found in).
        /// </summary>
        protected IModelComponentManager _domain
        {
            get { return RevitModel == null ? null : RevitModel.ModelComponentManager; }
        }

        /// <summary>
        /// The column being calculated.
        /// </summary>
        protected ModelInstance _currentInstance
        {
            get { return CurrentCalculatedInstance; }
        }

        /// <summary>
        /// The component code of the slab the column meets; empty when it meets none.
        /// </summary>
        protected string GetBanType()
        {
            var ban = GetBan();
            return ban == null || ban.ComponentDef == null ? string.Empty : ban.ComponentDef.Code ?? string.Empty;
        }

        /// <summary>
        /// The height of the slab the column meets (m); 0 when it meets none.
        /// </summary>
        protected double GetBanThickness()
        {
            var ban = GetBan();
            var box = ban == null || ban.Instance == null ? null : ban.Instance.get_BoundingBox(null);
            return box == null ? 0.0 : FeetUtils.ToMeter(box.Max.Z - box.Min.Z);
        }

        /// <summary>
        /// The project's wall height (project information QiangH, mm) in metres; 0 when not given.
        /// </summary>
        protected double GetQiangHeight()
        {
            var info = RevitModel == null ? null : RevitModel.ProjInfoMgr;
            return info == null ? 0.0 : NumberConvert(info.GetProjectInfoText(CalculatorKeys.QiangH)) / 1000.0;
        }

        /// <summary>
        /// The value's part above its last whole module: value less the whole modules
        /// (total less remainder) less the difference of the two remainders.
        /// </summary>
        protected static double Operation(double value, double total, double remainder, double otherRemainder)
        {
            return value - Math.Abs(total - remainder) - Math.Abs(remainder - otherRemainder);
        }

        /// <summary>
        /// The value under a code set on the instance's define; 0 without one.
        /// </summary>
        protected double GetDefaultValue(ModelInstance instance, string code)
        {
            var result = GetNullableValue(instance == null ? null : instance.ComponentDef == null ? null : instance.ComponentDef.Code, code);
            return result.IsSuccess ? NumberConvert(result.FormattedValue) : 0.0;
        }

        private ModelInstance GetBan()
        {
            var intersections = RevitModel == null || _currentInstance == null ? null : RevitModel.IntersectComponentManager;
            return intersections == null ? null : intersections.GetIntersectComponents(_currentInstance, ComponentType.Ban).FirstOrDefault();
        }
    }
}
