using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.ComponentShows
{
    /// <summary>
    /// 构件表现基类。A component that already stands in the model as a Revit element is shown by
    /// that element; shows that draw the component override Show.
    /// </summary>
    public abstract class BaseComponentShow : IComponentShow
    {
        [Import(AllowDefault = true)]
        protected ICreationApplication CreationApplication { get; set; }

        [Import(AllowDefault = true)]
        protected IGeometryCreationUtilities GeometryCreationUtilities { get; set; }

        [Import(AllowDefault = true)]
        protected IBooleanOperationsUtils BooleanOperationsUtils { get; set; }

        public virtual IElement Show(ModelInstance f)
        {
            return f == null ? null : f.Instance;
        }
    }
}
