/*
 * Registers three adapters for the SanShui component type under separate string keys; each class
 * is empty and inherits all behaviour from BasePropAdapter, with NonShared giving every import its
 * own instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.SanShui, "SXLX")]
    public class SanShuiSXLXAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.SanShui, "LBZ")]
    public class SanShuiLBZAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
    /// <summary>
    /// Like its siblings, this class has no code of its own; an override added here changes only
    /// the adapter exported under "LWZ".
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.SanShui, "LWZ")]
    public class SanShuiLWZAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
