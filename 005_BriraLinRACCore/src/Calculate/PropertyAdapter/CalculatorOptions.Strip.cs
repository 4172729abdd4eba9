using System;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// What the post-cast strip calculators read: the units of the model (internal units, feet), the
    /// Id of the current model's document, and the geometry of the component.
    /// </summary>
    public partial class CalculatorOptions
    {
        public object Units
        {
            get { return "ft"; }
        }

        public Guid DocumentGuid
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                var model = manager == null ? null : manager.CurrentModel;
                return model == null ? Guid.Empty : model.Id;
            }
        }

        public IBaseGeometry ComponentGeometry
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IGeometryManager>();
                return manager == null ? null : manager.GetGeometry(CurrentInstance);
            }
        }
    }
}
