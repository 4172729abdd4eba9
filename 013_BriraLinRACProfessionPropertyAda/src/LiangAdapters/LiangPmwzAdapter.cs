/*
 * Exposes BasePropAdapter as it stands through IProfessionPropertyAdapter for structure components
 * with key "PMWZ"; the class adds no members of its own.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// QuanLiangPmwzAdapter carries the same "PMWZ" key under StructureQuantity, and the
    /// ComponentType argument keeps the two exports distinct.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Structure, "PMWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class LiangPmwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
