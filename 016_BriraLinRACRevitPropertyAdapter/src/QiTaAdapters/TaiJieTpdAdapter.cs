/*
 * Defines two adapters, exported under the "TPD" and "TPD1" keys, that read the same ten family
 * parameters in the same way. They differ only in which TranslateProperty members they fill: Tpd
 * members for the first class and Tpd1 members for the second. Length and thickness go through the
 * foot-to-millimetre helper, the two width parameters are passed through as read, and direction
 * and type texts are upper-cased. A change to one mapping needs the same change in the other class
 * to keep the two keys aligned.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// Exported with CreationPolicy.NonShared, so MEF builds a new adapter for each import.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "TPD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieTpdAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The six upper-cased fields call p.ToString(), so p must be non-null whenever the
            // converter is invoked.
            return new TranslateProperty
            {
                TpdTileLength = f.GetParameters("TK拖盘长度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                TpdHeight = f.GetParameters("TK拖盘厚度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                TpdTileUWidth = f.GetParameters("TK拖盘上盘"),
                TpdTileDWidth = f.GetParameters("TK拖盘下盘"),
                TpdTileUDirection = f.GetParameters("上盘布局方向", p => p.ToString().ToUpper()),
                TpdTileDDirection = f.GetParameters("下盘布局方向", p => p.ToString().ToUpper()),
                TpdDirection = f.GetParameters("内外标识方向", p => p.ToString().ToUpper()),
                TpdDao = f.GetParameters("箭头朝向", p => p.ToString().ToUpper()),
                TpdTileUType = f.GetParameters("上盘类型", p => p.ToString().ToUpper()),
                TpdTileDType = f.GetParameters("下盘类型", p => p.ToString().ToUpper())
            };
        }
        public TaiJieTpdAdapter() { }
    }

    /// <summary>
    /// This class makes the same parameter reads as TaiJieTpdAdapter but is exported under "TPD1"
    /// and writes to the Tpd1 members. Elements from the two keys therefore land in separate fields
    /// of TranslateProperty.
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.部件, "TPD1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TaiJieTpd1Adapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        public TranslateProperty GetComponentProp(IElement f)
        {
            return new TranslateProperty
            {
                Tpd1TileLength = f.GetParameters("TK拖盘长度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                Tpd1Height = f.GetParameters("TK拖盘厚度", p => Toolkit.ConvertFootToMillimeter(p as double?)),
                Tpd1TileUWidth = f.GetParameters("TK拖盘上盘"),
                Tpd1TileDWidth = f.GetParameters("TK拖盘下盘"),
                Tpd1TileUDirection = f.GetParameters("上盘布局方向", p => p.ToString().ToUpper()),
                Tpd1TileDDirection = f.GetParameters("下盘布局方向", p => p.ToString().ToUpper()),
                Tpd1Direction = f.GetParameters("内外标识方向", p => p.ToString().ToUpper()),
                Tpd1Dao = f.GetParameters("箭头朝向", p => p.ToString().ToUpper()),
                Tpd1TileUType = f.GetParameters("上盘类型", p => p.ToString().ToUpper()),
                Tpd1TileDType = f.GetParameters("下盘类型", p => p.ToString().ToUpper())
            };
        }
        public TaiJieTpd1Adapter() { }

    }
}
