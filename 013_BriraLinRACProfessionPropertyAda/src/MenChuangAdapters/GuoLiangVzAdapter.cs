/*
 * Registers an adapter for GuoLiang components under the key VZ. It adds no override or handler,
 * so it acts purely as BasePropAdapter does.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.MenChuangAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.GuoLiang, "VZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GuoLiangVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        /// <summary>
        /// This empty static constructor runs no setup.
        /// </summary>
        static GuoLiangVzAdapter()
        {
            
        }
    }
}
