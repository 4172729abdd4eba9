using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Core.RevitModel
{
    /// <summary>
    /// How the elements of a component define are taken in as its components: the element's role in the
    /// component, whether it is taken in as the component, and what reads its geometry.
    /// </summary>
    public class ComponentImportExportMapping
    {
        public int ParameterRoleId { get; set; }

        public bool ComponentImport { get; set; }

        public BaseAuditFunction BaseAuditFunctionHandle { get; set; }
    }

    /// <summary>
    /// What the checks read of a mapped element's geometry.
    /// </summary>
    public class BaseAuditFunction
    {
        /// <summary>
        /// The element's location curve; null for an element placed at a point or by a sketch.
        /// </summary>
        public ICurve GetLocationCurve(IElement element)
        {
            var location = element.Location as ILocationCurve;
            return location == null ? null : location.Curve;
        }
    }
}
