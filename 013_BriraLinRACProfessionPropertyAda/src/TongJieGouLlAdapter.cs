/*
 * Exports an empty BasePropAdapter subclass as IProfessionPropertyAdapter for ComponentType.同结构
 * under the mixed-case key "Ll"; NonShared means each request gets a fresh instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.同结构, "Ll")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TongJieGouLlAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
