/*
 * Declares nine adapter classes with no members of their own, each inheriting all of its behaviour
 * from BasePropAdapter. Each class is exported through ComponentExportAttribute under
 * ComponentType.RectOpening plus a key string. The first seven keys match the ones paired with
 * ComponentType.Column in the same namespace, so the component type is all that keeps those
 * exports apart. MJDD and DJDD appear only with RectOpening. Under NonShared creation, the MEF
 * container builds a new instance on every import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Action.DBAction.Component;
using BriraLin.RAC.Core.Param.Component;
using BriraLin.RAC.Core.DB.Component.Factory;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MongoDB;
using BriraLin.RAC.Core;
using RevitRac.Calculate.Actions.Constructs;
using BriraLin.RAC.Core.Action.RvtAction;
using BriraLin.RAC.Core.DB.Component.ComponentStorage;
using BriraLin.RAC.Core.DB.Component.Flatings;
using BriraLin.RAC.Core.DB.Component.Hosts;
using BriraLin.RAC.Core.DB.Component.Linears;
using BriraLin.RAC.Core.DB.Component.Pipings;
using BriraLin.RAC.Core.DB.Component.Scatteds;
using BriraLin.RAC.Core.DB.Component.Types.DuctTypes;
using BriraLin.RAC.Core.DB.Component.Types.FlatingTypes;
using BriraLin.RAC.Core.DB.Component.Types.HosttingTypes;
using BriraLin.RAC.Core.DB.Component.Types.LinearTypes;
using BriraLin.RAC.Core.DB.Component.Types.PipeTypes;
using BriraLin.RAC.Core.DB.Component.Types.ScatteredTypes;
using BriraLin.RAC.Core.DB.Project;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Param;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// Key SXLX; the same key also exists for Column, so the component type argument must stay
    /// RectOpening.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "SXLX")]
    public class KengJiSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key JGLX under ComponentType.RectOpening, and it adds nothing to BasePropAdapter.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "JGLX")]
    public class KengJiJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key PMWZ; it is distinguished from the Column export of the same key only by the component
    /// type.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "PMWZ")]
    public class KengJiPmwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key STZ, which inherits base behaviour unchanged.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "STZ")]
    public class KengJiStzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key SCCZ under ComponentType.RectOpening, with no overrides.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "SCCZ")]
    public class KengJiScczAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key SZ; editing the string here re-targets which request resolves to this class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "SZ")]
    public class KengJiSzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key VZ, the last of the keys that are shared with the Column group.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "VZ")]
    public class KengJiVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key MJDD has no Column counterpart in this namespace, so only RectOpening exposes it.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "MJDD")]
    public class KengJiMjddAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key DJDD is also unique to RectOpening here, and like every other class it relies entirely
    /// on BasePropAdapter.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.RectOpening, "DJDD")]
    public class KengJiDjddAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
