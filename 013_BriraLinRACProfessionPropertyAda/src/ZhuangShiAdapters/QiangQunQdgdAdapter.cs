/*
 * Declares the QiangQun "QDGD" adapter, whose one override passes its call straight to
 * BasePropAdapter without changing the result.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// The export is tagged with ComponentType.QiangQun and the key "QDGD".
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.QiangQun, "QDGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangQunQdgdAdapter:BasePropAdapter, IProfessionPropertyAdapter
    {
        /// <summary>
        /// Passes i unchanged to the base implementation and returns its ProfessionProperty as is,
        /// so the output matches what BasePropAdapter produces.
        /// </summary>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            return base.GetComponentProp(i);
        }
    }
}
