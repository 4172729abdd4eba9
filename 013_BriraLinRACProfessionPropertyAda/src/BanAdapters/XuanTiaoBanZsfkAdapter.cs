/*
 * Exports an adapter for the XuanTiaoBan component type keyed "ZSFK"; it has no members of its own
 * and inherits everything from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared yields a new instance per import, with the key passed inside a one-element object
    /// array.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, new object[] { "ZSFK" })]
    public class XuanTiaoBanZsfkAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
