/*
 * Registers an adapter for YuZhiGuoLiang components under the key BVm. It declares no members
 * beyond an empty static constructor, so BasePropAdapter supplies its behaviour.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.MenChuangAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.YuZhiGuoLiang, "BVm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangBvmAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        static YuZhiGuoLiangBvmAdapter()
        {
            
        }
    }
}
