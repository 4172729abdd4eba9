/*
 * Declares seven adapter classes with no members of their own, so all of their behaviour comes
 * from BasePropAdapter and the IProfessionPropertyAdapter contract. The classes differ only in
 * their ComponentExportAttribute, which pairs that interface with ComponentType.Column and one key
 * string. The key is therefore the only thing that tells these exports apart. PartCreationPolicy
 * NonShared makes the MEF container build a fresh instance for each import instead of reusing one.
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
    /// Exported under key SXLX for ComponentType.Column, and no other class here uses that pair.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "SXLX")]
    public class DuJiChengTaiSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key JGLX; it has an empty body like the rest, so any change to its output belongs in
    /// BasePropAdapter.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "JGLX")]
    public class DuJiChengTaiJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key PMWZ with ComponentType.Column, and it inherits everything unchanged.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "PMWZ")]
    public class DuJiChengTaiPmwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key STZ; the attribute pairing is the only thing that separates this class from its
    /// siblings.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "STZ")]
    public class DuJiChengTaiStzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key SCCZ under ComponentType.Column, with no overrides.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "SCCZ")]
    public class DuJiChengTaiScczAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key SZ; renaming the key string changes which request reaches this class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "SZ")]
    public class DuJiChengTaiSzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    /// <summary>
    /// Key VZ, the last Column export in this group, which also adds nothing to the base class.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.Column, "VZ")]
    public class DuJiChengTaiVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
