/*
 * Exports a member-less adapter for structure components under the "YVmZ" key, leaving every
 * IProfessionPropertyAdapter call to BasePropAdapter.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// The key is spelled "YVmZ" exactly, with a lower-case m, unlike the all-capital keys on the
    /// other adapters here.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Structure, "YVmZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class LiangYvmzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
