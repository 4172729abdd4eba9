using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.Framework.Factories;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.ComponentShows.ShowFactories
{
    /// <summary>
    /// Shared gives the whole container one factory instance, so every caller resolves shows
    /// through the same lookup.
    /// </summary>
    [Export(typeof(IComponentShowFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ComponentShowFactory : FactoryWithOneKey<IComponentShow, ComponentType>,
        IComponentShowFactory
    {
    }
}
