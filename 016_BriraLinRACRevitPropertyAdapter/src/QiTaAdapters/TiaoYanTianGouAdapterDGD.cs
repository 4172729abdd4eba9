/*
 * Builds the translated property set for a TIAOYANTIANGOU component of code "DGD" from a wrapped
 * Revit element. GetComponentProp checks for a "序列号" parameter and returns either ten properties
 * or one. The DGD-specific setters are setTygDgdMjzhd, setTygDgdDgd and setTygDgdSzmc; the
 * remaining setters are the ones the JMXZ and PBG variants also use.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.TIAOYANTIANGOU, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiaoYanTianGouAdapterDGD : BasePropAdapter, IRevitPropertyAdapter
    {

        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // A null result means the element has no "序列号" parameter, so the full list is built;
            // when the parameter exists, only the setTygDgdMjzhd entry is produced.
            if (f.GetParameters("序列号", false) == null)
            {
                // The collection initializer calls Add once per entry in the listed order, so the
                // setters run top to bottom against f.
                prop = new TranslateProperty()
                {
                    setTygDgdMjzhd(f),
                    setSpzdzpbh(f),
                    setTygSzcl(f),
                    setTygSjzl(f),
                    setTygGlgjb(f),
                    setTygZgcy(f),
                    setTygZgcg(f),
                    setTygDgdDgd(f),
                    setTygDgdSzmc(f),
                    setTygXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   setTygDgdMjzhd(f)
                };
            }
            return prop; 
        }
    }

}
