/*
 * Exports an empty BasePropAdapter subclass as IProfessionPropertyAdapter for ComponentType.同结构
 * under key "KZDJ"; NonShared means each request gets a fresh instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.同结构, "KZDJ")]
    public class TongJieGouKzdjAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
