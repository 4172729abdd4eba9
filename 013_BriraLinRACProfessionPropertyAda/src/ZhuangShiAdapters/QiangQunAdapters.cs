/*
 * Registers two property adapters for the QiangQunWall component type, under the codes SqunZs and
 * Ds. Both bodies are empty, so their behavior is entirely BasePropAdapter's. NonShared gives each
 * import a fresh instance. The code Ds is also exported under QiTaMianSqmz elsewhere, paired there
 * with a different component type.
 */
using System.ComponentModel.Composition;

using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB;


namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQunWall, "SqunZs")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“墙裙三墙裙总面长度”的属性适配器
    /// </summary>
    public class QiangQunSqunzsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQunWall, "Ds")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// 构件“墙裙底高”的属性适配器
    /// </summary>
    public class QiangQunDsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
