/*
 * Exports a DaJiKeng property adapter keyed "THT2" whose empty body leaves every property lookup
 * to BasePropAdapter.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// Under the NonShared policy MEF gives each import of this part its own instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "THT2")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DaJiKengTht2Adapter : BasePropAdapter, IProfessionPropertyAdapter
    {


    }
}
