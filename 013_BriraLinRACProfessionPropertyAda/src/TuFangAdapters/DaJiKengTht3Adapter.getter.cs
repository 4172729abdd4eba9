/*
 * Exports a DaJiKeng property adapter keyed "THT3"; having no members, it returns whatever
 * BasePropAdapter produces.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// NonShared creation means MEF never hands the same instance of this adapter to two imports.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DaJiKeng, "THT3")]
    public class DaJiKengTht3Adapter : BasePropAdapter, IProfessionPropertyAdapter
    {


    }
}
