/*
 * Exports an adapter for the XuanTiaoBan component type under the key "SXLX"; it declares no
 * members, so BasePropAdapter provides all of its behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared gives a fresh instance per import, and the key is supplied as a single-element
    /// object array.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, new object[] {
        "SXLX"
    })]
    public class XuanTiaoBanSxlxAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
