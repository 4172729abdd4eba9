using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// InsertedFamilies when the instance's element is a family instance, else SystemFamilies.
        /// </summary>
        public ComponentFamilyType ComponentFamilyType
        {
            get { return IsFamilyComponent == true ? ComponentFamilyType.InsertedFamilies : ComponentFamilyType.SystemFamilies; }
        }

        /// <summary>
        /// The error the instance's analysis raised; null when none.
        /// </summary>
        public System.Exception Error { get; set; }

        /// <summary>
        /// The instance's geometry analysis (GetGeometry()).
        /// </summary>
        public IBaseGeometry Geometry
        {
            get { return GetGeometry(); }
        }

        /// <summary>
        /// The solid a calculator built for the instance, and where it is placed on the instance.
        /// </summary>
        public RvtWrapper.Core.DB.ISolid GeometryResult { get; set; }

        /// <summary>
        /// Further solids a calculator built for the instance (its parts: IDX1, IDX2).
        /// </summary>
        public RvtWrapper.Core.DB.ISolid GeometryResult1 { get; set; }

        public RvtWrapper.Core.DB.ISolid GeometryResult2 { get; set; }

        public GeometryAlignment GeometryAlignment { get; set; }

        /// <summary>
        /// The work the instance's solids are built in.
        /// </summary>
        public Calculate.PropertyAdapter.CalculationWork Work
        {
            get { return new Calculate.PropertyAdapter.CalculationWork(); }
        }

        /// <summary>
        /// The solids of the notches at the start and the end of the instance's board, and its install positions:
        /// a window family instance models neither (null, none).
        /// </summary>
        public RvtWrapper.Core.DB.ISolid GetZhiKouSolid()
        {
            return null;
        }

        public RvtWrapper.Core.DB.ISolid GetZhiKouSolid1()
        {
            return null;
        }

        public System.Collections.Generic.IList<RvtWrapper.Core.DB.XYZ> GetAnZhuangWeis()
        {
            return new System.Collections.Generic.List<RvtWrapper.Core.DB.XYZ>();
        }

        /// <summary>
        /// The instance's geometry analysis from the geometry manager; null without one or for a type that has none.
        /// </summary>
        public IBaseGeometry GetGeometry()
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
            return manager == null ? null : manager.GetGeometry(this);
        }
    }

    /// <summary>
    /// Where a solid built for a component is placed on it.
    /// </summary>
    public enum GeometryAlignment
    {
        Origin,
        Center,
        Right,
        Top
    }
}
