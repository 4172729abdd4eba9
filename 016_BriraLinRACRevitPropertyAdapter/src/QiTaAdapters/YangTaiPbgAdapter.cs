/*
 * Builds the translated property set for a YANGTAI component of code "PBG". It reuses setDigdZgcy
 * and setDigdZgcg from the DIGD adapter for the two height and length entries and adds setPbg*
 * setters for the rest. A missing "序列号" parameter yields nine properties; a present one yields
 * only setPbgMjzhd.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YANGTAI, "PBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {


        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // Null here selects the full list; a non-null lookup takes the thickness-only branch.
            if (f.GetParameters("序列号", false) == null)
            {
                // The entries are added in this order, so changing either setDigdZgcy or
                // setDigdZgcg also changes the YANGTAI DIGD and WT adapters.
                prop = new TranslateProperty()
                {
                    setPbgMjzhd(f),
                    setPbgSzmc(f),
                    setPbgSzcl(f),
                    setPbgSjzl(f),
                    setSpzdzpbh(f),
                    setPbgGlgjb(f),
                    setDigdZgcy(f),
                    setDigdZgcg(f),
                    setPbgXlh(f)
                 };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setPbgMjzhd(f)
                };
            }

            return prop;
        }

    }

}
