/*
 * Registers five adapters for the LanBan component type, each paired through ComponentExport with
 * its own string key. None adds members, so every one behaves exactly as BasePropAdapter does, and
 * a change meant for one key belongs in that key's class alone.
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
    /// With NonShared, a MEF container creates a new instance for each import rather than reusing
    /// one, so no adapter object is shared between importers.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LanBan, "SXLX")]
    public class LanBanAdaptorSxlx : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LanBan, "JGLX")]
    public class LanBanAdaptorJglx : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LanBan, "SCZ")]
    public class LanBanAdaptorScz : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LanBan, "VZ")]
    public class LanBanAdaptorVz : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.LanBan, "LCWZ")]
    public class LanBanAdaptorLcwz : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
