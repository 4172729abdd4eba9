/*
 * Makes BasePropAdapter available as an IRevitPropertyAdapter tagged ComponentType.AnLiang and
 * "LDG", without overriding anything. Because the policy is NonShared, every import receives a
 * newly created instance from MEF.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using RvtWrap = BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.LiangAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.AnLiang, "LDG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnLiangLdgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
    }
}
