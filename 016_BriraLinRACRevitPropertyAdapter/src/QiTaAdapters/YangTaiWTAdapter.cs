/*
 * Builds the translated property set for a YANGTAI component of code "WT". It uses setWt* setters
 * for material, weight, name and serial. The thickness, height and length entries come from the
 * shared setDigd* setters also used by the DIGD adapter. A missing "序列号" parameter yields nine
 * properties; a present one yields only the setDigdMjzhd entry.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YANGTAI, "WT")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiWtAdapter : BasePropAdapter, IRevitPropertyAdapter
    {


        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // A null lookup selects the nine-entry list below; any existing parameter takes the
            // single-entry branch.
            if (f.GetParameters("序列号", false) == null)
            {
                // Entries are added in this order, so setDigdMjzhd runs first and setWtXlh last.
                prop = new TranslateProperty()
                {
                    setDigdMjzhd(f),
                    setWtSzcl(f),
                    setWtSjzl(f),
                    setSpzdzpbh(f),
                    setWtGlgjb(f),
                    setDigdZgcy(f),
                    setDigdZgcg(f),
                    setWtSzmc(f),
                    setWtXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setDigdMjzhd(f)
                };
            }

            return prop;
        }
    }
}
