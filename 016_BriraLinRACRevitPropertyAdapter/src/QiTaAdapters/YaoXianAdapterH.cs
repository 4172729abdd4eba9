/*
 * Builds the translated property set for a YAOXIAN component of code "H". It mirrors the B and DGD
 * adapters, with setH as the variant-specific first entry followed by eight shared setters.
 * Elements that already have a "序列号" parameter get only setH.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YAOXIAN, "H")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianAdapterH : YaoXianCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // When this lookup returns null, the element lacks the parameter and the full
            // nine-entry list is built; otherwise only setH runs.
            if (f.GetParameters("序列号", false) == null)
            {
                // The initializer adds the entries in this order, starting with setH.
                prop = new TranslateProperty()
                {
                    setH(f),
                    setSpzdzpbh(f),
                    setYaoSzcl(f),
                    setYaoSjzl(f),
                    setYaoGlgjb(f),
                    setYaoZgcy(f),
                    setYaoZgcg(f),
                    setYaoSzmc(f),
                    setYaoXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setH(f)
                };
            }

            return prop; 
        }
    }

}
