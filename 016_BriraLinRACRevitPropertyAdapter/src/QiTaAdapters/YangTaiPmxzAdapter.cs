/*
 * Builds the translated property set for a YANGTAI component of code "PMXZ". Its full list has six
 * entries and, unlike the other YANGTAI adapters, includes no Zgcy, Zgcg or Xlh setter. When the
 * element carries a "序列号" parameter, only setPmxzMjzhd is returned.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YANGTAI, "PMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiPmxzAdapter : BasePropAdapter, IRevitPropertyAdapter
    {

        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            TranslateProperty prop = null;
            // A null lookup means the parameter is missing, so all six setters run in the listed
            // order; otherwise only the thickness setter runs.
            if (f.GetParameters("序列号", false) == null)
            {
                prop = new TranslateProperty()
                {
                    setPmxzMjzhd(f),
                    setPmxzSzmc(f),
                    setPmxzSzcl(f),
                    setPmxzSjzl(f),
                    setSpzdzpbh(f),
                    setPmxzGlgjb(f),
            };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { setPmxzMjzhd(f) };
            }

            return prop;
        }
    }
}
