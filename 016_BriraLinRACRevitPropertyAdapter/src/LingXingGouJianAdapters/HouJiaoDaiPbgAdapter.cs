/*
 * Supplies the PBG property adapter, registered as an IRevitPropertyAdapter under
 * ComponentType.零星构件 and derived from BasePropAdapter. GetComponentProp returns the collection
 * built by the inherited TranslatePropInit. PartCreationPolicy NonShared makes MEF create a new
 * adapter for every import, so callers never share an instance.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.LingXingGouJianAdapters
{
    #region 后浇带LJ  means 以水平面为基础的板
    /// <summary>
    /// 后浇带 PBG
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.零星构件, "PBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class HouJiaoDaiPbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The collection is taken from BasePropAdapter's TranslatePropInit, so what this
            // adapter returns starts from the base class's initial content.
            TranslateProperty translatePropDic = TranslatePropInit();

            #region 实例属性
            
            #endregion

            #region 类型属性
           
            #endregion

            return translatePropDic;
        }
        #region 实例参数
        #region 坡度
        #endregion

        #region 板顶偏移
        #endregion
        #region 坡度方向
        #endregion
        #region 造型句柄
        #endregion

        #endregion
    }
    #endregion
}
