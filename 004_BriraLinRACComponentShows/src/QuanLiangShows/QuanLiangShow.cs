/*
 * Supplies the MEF-exported component show for ComponentType.圈梁, built on BaseComponentShow and
 * keeping a model component manager, property manager and document.
 */
using BriraLin.RAC.ComponentShows.ShowFactories;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ComponentShows.QuanLiangShows
{
    /// <summary>
    /// NonShared gives each import a new instance, and the Key metadata lets consumers pick this
    /// export by component type.
    /// </summary>
    [ComponentShowExport(typeof(Modeling.Core.ComponentShows.Core.IComponentShow), ComponentType.圈梁)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QuanLiangShow : BaseComponentShow
    {
        IModelComponentManager _instanceManager;
        IPropertyManager _propertyManager;
        IDocument _document;
    }
}
