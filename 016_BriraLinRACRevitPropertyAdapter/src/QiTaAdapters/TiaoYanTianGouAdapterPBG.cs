/*
 * Builds the translated property set for a TIAOYANTIANGOU component of code "PBG". It follows the
 * same pattern as the DGD and JMXZ variants. setTygPbgMjzhd, setTygPbgDgd and setTygPbgSzmc
 * replace the generic thickness, Dgd and name setters. A missing "序列号" parameter yields ten
 * properties; a present one yields only the thickness entry.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TIAOYANTIANGOU, "PBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouAdapterPBG : BasePropAdapter, IRevitPropertyAdapter
    {

        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // A null lookup selects the full ten-entry list below; any non-null result takes the
            // single-entry branch.
            if (f.GetParameters("序列号", false) == null)
            {
                // The collection initializer adds each setter result in this order, beginning with
                // setTygPbgMjzhd.
                prop = new TranslateProperty()
                {
                    setTygPbgMjzhd(f),
                    setSpzdzpbh(f),
                    setTygSzcl(f),
                    setTygSjzl(f),
                    setTygGlgjb(f),
                    setTygZgcy(f),
                    setTygZgcg(f),
                    setTygPbgDgd(f),
                    setTygPbgSzmc(f),
                    setTygXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setTygPbgMjzhd(f)
                };
            }
            return prop; 
        }
    }

}
