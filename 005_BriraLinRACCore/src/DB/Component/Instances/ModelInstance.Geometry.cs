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
        /// The instance's geometry analysis from the geometry manager; null without one or for a type that has none.
        /// </summary>
        public IBaseGeometry GetGeometry()
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
            return manager == null ? null : manager.GetGeometry(this);
        }
    }
}
