/*
 * Builds the translated property set for a TIAOYANTIANGOU component of code "JMXZ". The structure
 * matches the DGD and PBG variants. This variant uses the plain setTygMjzhd, setTygDgd and
 * setTygSzmc setters where the others use prefixed ones. Elements without a "序列号" parameter get
 * ten properties; elements that have one get only the setTygMjzhd result.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TIAOYANTIANGOU, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouAdapterJMXZ : BasePropAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // When the lookup returns null, every setter below runs; otherwise only setTygMjzhd
            // runs.
            if (f.GetParameters("序列号", false) == null)
            {
                // Entries are added in the listed order, so setTygMjzhd is evaluated first and
                // setTygXlh last.
                prop = new TranslateProperty()
                {
                    setTygMjzhd(f),
                    setSpzdzpbh(f),
                    setTygSzcl(f),
                    setTygSjzl(f),
                    setTygGlgjb(f),
                    setTygZgcy(f),
                    setTygZgcg(f),
                    setTygDgd(f),
                    setTygSzmc(f),
                    setTygXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setTygMjzhd(f)
                };
            }

            return prop; 
        }
    }

}
