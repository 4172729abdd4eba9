/*
 * Registers six adapters for the Podao component type, one per string key passed to
 * ComponentExport. The classes are empty, so each inherits its whole behaviour from
 * BasePropAdapter, and they differ only in the key they are exported under.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// The key "SXLX" is also used by LanBan and SanShui adapters and is kept apart here only by
    /// ComponentType.Podao; switching this type argument to one of those would give two exports the
    /// same type and key.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Podao, "SXLX")]
    public class PoDaoSXLXAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Podao, "DCDZ")]
    public class PoDaoDCDZAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Podao, "SZ")]
    public class PoDaoSZAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Podao, "SmXZ")]
    public class PoDaoSmXZAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Podao, "TM")]
    public class PoDaoTMAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Podao, "TD")]
    public class PoDaoTDAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
