/*
 * Adapter for ComponentType.BanDong under the key "DH", with a new instance created per import.
 * GetComponentProp wraps f in BanDongProperty and calls GetDHData on it. It then computes the
 * element volume, diguanzl and concrete density, sets dgd to 0 and derives diguansd from it, and
 * returns a default-constructed TranslateProperty.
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
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.BanDong, "DH")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class BanDongDhAdapter : HoleCommonAdapter, IRevitPropertyAdapter
    {
        #region 实现接口
        public TranslateProperty GetComponentProp(IElement f)
        {
            BanDongProperty banDongProperty = new BanDongProperty(f);
            // GetDHData runs before Dgdtji and Banhd are read from banDongProperty.
            banDongProperty.GetDHData();

            /// 混凝土总体积--------------------------------------------------
            double hunningtuzz = PubFunc.UnitHelperCovertToDB(PubFunc.GetSumOfMaterialVolume(banDongProperty.Element), Autodesk.Revit.DB.UnitType.UT_Volume);
            // Same arithmetic as the DGD adapter: for example, Dgdtji = 1,000,000 gives 7850 ×
            // 1,000,000 / 1,000,000,000 = 7.85.
            double diguanzl = 7850 * banDongProperty.Dgdtji / 1000000000;
            /// 混凝土密度，可能为空。如果为空，则用配置表里的值-------------------------
            double hunningtumd = PubFunc.GetHunningtumdFromElement(banDongProperty.Element);

            /// 压型钢板质量
            double dgd = 0;
            double diguansd = 0;
            if (dgd != null)
            {
                diguansd = dgd;
            }
            else
            {
                diguansd = banDongProperty.Banhd * PubFunc.GetGangJinMiDuForBanDong(banDongProperty.Element);
            }
            return new TranslateProperty(); 
        }
        #endregion 
    }
}
