/*
 * Adapter for ComponentType.YuZhiBan under the key "C", with a separate instance per import.
 * GetComponentProp builds a BanCProperty around f and converts the element's summed material
 * volume to database units. The method's result comes entirely from
 * BanCommonAdapter.GetComponentProp, which is called with the original f.
 */
using System.ComponentModel.Composition;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.RevitPropertyAdapter.BanAdapters
{
    /// <summary>
    /// 板预制适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YuZhiBan, "C")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    
    public class YuZhiBanCAdaptor : BanCommonAdapter, IRevitPropertyAdapter
    {
        #region 实现接口
        public TranslateProperty GetComponentProp(IElement f)
        {
            BanCProperty BanCProperty = new BanCProperty(f);

            /// 混凝土总体积--------------------------------------------------
            double hunningtuzz = PubFunc.UnitHelperCovertToDB(PubFunc.GetSumOfMaterialVolume(BanCProperty.Element), Autodesk.Revit.DB.UnitType.UT_Volume);

            return base.GetComponentProp(f);
        }
        #endregion
    }
}
