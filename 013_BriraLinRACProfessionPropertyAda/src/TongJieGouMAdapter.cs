/*
 * Exports an empty BasePropAdapter subclass as IProfessionPropertyAdapter for ComponentType.同结构
 * under key "C"; NonShared means each request gets a fresh instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.同结构, "C")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TongJieGouMAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
