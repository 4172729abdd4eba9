/*
 * Serves profession properties for structure-quantity components under the "JGLX" key;
 * GetComponentProp is overridden, yet its body only returns what BasePropAdapter computes.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// LiangJglxAdapter exports the same "JGLX" key under ComponentType.Structure, so
    /// StructureQuantity here is what separates this export from that one.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.StructureQuantity, "JGLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PvLogiciels.dotNetProtector.VirtualizationAttributes]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow")]
    [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "constant encryption")]
    public class QuanLiangJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        [PvLogiciels.dotNetProtector.ObfuscationAttribute(Feature = "controlflow+")]
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // Forwards the definition to the base implementation and returns its result without
            // change, so output equals BasePropAdapter's.
            return base.GetComponentProp(i);
        }
    }
}
