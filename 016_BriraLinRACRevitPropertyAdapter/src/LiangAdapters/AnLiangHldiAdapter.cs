/*
 * Registers BasePropAdapter's inherited behavior as an IRevitPropertyAdapter for
 * ComponentType.AnLiang and key "HLDI". The class body is empty, and NonShared means no instance
 * is reused across imports.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.AnLiang, "HLDI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangHldiAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
