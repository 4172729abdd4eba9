/*
 * Maps an element exported under the "DIBG" key onto TranslateProperty from its family type height
 * and two named parameters.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "DIBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieDibgAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The parameter must yield a boxed double, because the explicit cast throws
            // InvalidCastException for any other value.
            double z = (double)f.GetParameters("目标构件Z值");

            // DibgZj adds the symbol height to z before converting, then doubles the result. A
            // height of 1 foot and a z of 0.5 feet therefore give twice the millimetre value of
            // 1.5 feet. The element must be a FamilyInstance for Symbol to be read.
            return new TranslateProperty()
            {
                DibgZj = Toolkit.ConvertFootToMillimeter(((f as RvtDB.FamilyInstance).Symbol.Height + z)) * 2,
                DibgGd = f.GetParameters("SD完成面高度")
            };
        }

        public TaiJieDibgAdapter() { }

    }
}
