using BriraLin.Framework;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>
        /// The property manager of the project the instance belongs to (the active one); null
        /// without a project.
        /// </summary>
        public IPropertyManager PropertyManager
        {
            get
            {
                var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
                return manager == null || manager.ActiveRevitModel == null ? null : manager.ActiveRevitModel.ComponentPropertyMgr;
            }
        }
    }
}
