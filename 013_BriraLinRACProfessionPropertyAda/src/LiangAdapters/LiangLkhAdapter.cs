/*
 * Registers an adapter for structure components under the "LKH" key that declares no members, so
 * every IProfessionPropertyAdapter call runs BasePropAdapter's code.
 */
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// NonShared creation means each import gets a fresh instance rather than one shared object.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Structure, "LKH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class LiangLkhAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
