/*
 * Builds the translated property set for a YAOXIAN component of code "JMXZ". Unlike the B, DGD and
 * H variants, it leads with setYaoPanMjzhd and adds a tenth entry, setYaoDgd, between the height
 * and name setters. An element carrying a "序列号" parameter gets only setYaoPanMjzhd.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YAOXIAN, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaoXianAdapterJmxz : YaoXianCommonAdapter, IRevitPropertyAdapter
    {

        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // A null lookup selects all ten setters below; a non-null one selects only the
            // thickness setter.
            if (f.GetParameters("序列号", false) == null)
            {
                // Entries are added in the listed order, so setYaoPanMjzhd runs first and
                // setYaoXlh last.
                prop = new TranslateProperty()
                {
                    setYaoPanMjzhd(f),
                    setSpzdzpbh(f),
                    setYaoSzcl(f),
                    setYaoSjzl(f),
                    setYaoGlgjb(f),
                    setYaoZgcy(f),
                    setYaoZgcg(f),
                    setYaoDgd(f),
                    setYaoSzmc(f),
                    setYaoXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setYaoPanMjzhd(f)
                };
            }

            return prop; 
        }

    }

}
