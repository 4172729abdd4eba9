/*
 * Exposes BasePropAdapter unchanged for structure-quantity components keyed "PMWZ"; the class
 * declares no members, so every call runs base code.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// LiangPmwzAdapter shares the "PMWZ" key under Structure, so the StructureQuantity argument is
    /// what separates this export.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.StructureQuantity, "PMWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class QuanLiangPmwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
