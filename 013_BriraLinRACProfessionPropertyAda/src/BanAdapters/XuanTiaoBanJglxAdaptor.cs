/*
 * Exports an adapter for the XuanTiaoBan component type keyed "JGLX"; the class adds no members
 * and relies entirely on BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// NonShared gives each importer its own instance, and the key is passed as a one-element
    /// object array.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.XuanTiaoBan, new object[] { "JGLX" })]
    public class XuanTiaoBanJglxAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
