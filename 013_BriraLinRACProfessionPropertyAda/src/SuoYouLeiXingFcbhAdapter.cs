/*
 * Declares an adapter with no members of its own, so BasePropAdapter supplies all behavior; it is
 * exported as IProfessionPropertyAdapter for ComponentType.所有类型 under key "FCBH", and NonShared
 * gives each request a new instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.所有类型, "FCBH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SuoYouLeiXingFcbhAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
