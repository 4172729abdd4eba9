/*
 * Defines twelve property adapters. Each is registered through ComponentExport as an
 * IRevitPropertyAdapter under ComponentType.楼梯梯梁, and only the code string tells them apart: FSL,
 * PB, L4, L5, BL4, BL5, L0, BL0, ZTBS, ZTMS, TBG and TBK. Each derives from BasePropAdapter and
 * follows one step: GetComponentProp gets a TranslateProperty from the inherited TranslatePropInit
 * and returns it. No class holds fields, and PartCreationPolicy NonShared makes MEF build a new
 * instance for every import, so adapters share no state and need no call order.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;


namespace BriraLin.RAC.RevitPropertyAdapter.LouTiAdapters
{
    #region 楼梯梯梁
    /// <summary>
    /// 楼梯梯梁 fsl
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "FSL")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiFslAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code FSL and starts from the same point as every adapter in this file: the
            // TranslateProperty built by BasePropAdapter.TranslatePropInit.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性

            #endregion
            #region 类型属性
            #endregion

            // The caller receives the object that TranslatePropInit produced, and the adapter
            // keeps no reference to it because the class has no fields.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯平台梁
    /// <summary>
    /// 楼梯平台梁 pb
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "PB")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiPbAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code PB. The region title names a platform beam, but the export uses the
            // same ComponentType.楼梯梯梁 as the beam adapters, so PB is what selects this class.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returned directly to the caller as the base initialisation produced it.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯梁（左）
    /// <summary>
    /// 楼梯梁（左） l4
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "L4")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiL4Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code L4. Its body is a separate copy from the one in the L5 adapter below,
            // so an edit here does not reach L5.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // The returned TranslateProperty belongs to the caller from here on, since nothing in
            // this class stores it.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯梁（右）
    /// <summary>
    /// 楼梯梁（右） l5
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "L5")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiL5Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code L5 and takes the same single step as L4, getting its collection from
            // the inherited TranslatePropInit.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returned directly, with no instance state involved, because the class has no fields.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 斜楼梯梁（左）
    /// <summary>
    /// 斜楼梯梁（左）bl4
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "BL4")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiBl4Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code BL4. Each class here keeps its own copy of this body, so a change
            // meant for BL4, BL5, L4 and L5 must be made in each class.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Hands the base-initialised collection back to the caller.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 斜楼梯梁（右）
    /// <summary>
    /// 斜楼梯梯梁（右） bl5
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "BL5")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiBl5Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code BL5 and mirrors BL4, starting from the collection that BasePropAdapter
            // builds.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returned directly; a NonShared part means this instance served a single import, but
            // the collection's lifetime is up to the caller.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯休息平台梯梁
    /// <summary>
    /// 楼梯梯梁 L0
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "L0")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiL0Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code L0, registered like the others under ComponentType.楼梯梯梁, and takes the
            // collection from TranslatePropInit.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returned as the base class produced it.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯休息平台梯梁梯步
    /// <summary>
    /// 楼梯梯梁梯步 BL0
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "BL0")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiBl0Adapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code BL0. The export code, not the class name, decides which element kinds
            // reach this method.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Hands the TranslateProperty back to the caller without keeping it.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯踏步板（休息平台）
    /// <summary>
    /// 楼梯踏步板（休息平台） ZTBS
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "ZTBS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiZtbsAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code ZTBS. Its regions are titled 造型操作句柄 rather than 造型句柄, but the method
            // body matches the other adapters.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returned directly to the caller.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型操作句柄
        #endregion
        #endregion
    }
    #endregion

    #region 楼梯踏步板（梯梁）
    /// <summary>
    /// 楼梯踏步板（梯梁） ZTMS
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "ZTMS")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiZtmsAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code ZTMS. Its class declares more regions than its neighbours, but
            // GetComponentProp still takes the same single step through TranslatePropInit.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returns the collection exactly as the base class built it.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion

        #region 造型操作句柄
        #endregion
        #region 模型值
        #endregion
        #region 工作比例
        #endregion
        #region 开放式梯梁数
        #endregion
       
        #endregion
    }
    #endregion

    #region 台阶梯板被
    /// <summary>
    /// BG
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "TBG")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiTbgAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Registered under TBG, the code given in its ComponentExport attribute, and starts
            // from the inherited TranslatePropInit.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Hands the base-initialised collection back to the caller.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型操作句柄
        #endregion
        #region 工作比例
        #endregion
        #region 开放式梯梁数
        #endregion
        #region 模式值
        #endregion

        #endregion
    }
    /// <summary>
    /// TBK
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.楼梯梯梁, "TBK")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class LouTiTbkAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 属性获取
        /// </summary>
        /// <param name="f">要获取属性的构件</param>
        /// <returns>结构特征值属性集合</returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Runs for code TBK. It sits in the same region as TBG but is a separate MEF part with
            // its own copy of this step.
            TranslateProperty translatePropDic = TranslatePropInit();
            #region 实例属性
         
            #endregion
            #region 类型属性
            #endregion

            // Returned directly; the caller owns the TranslateProperty, and no adapter instance is
            // reused, because of the NonShared creation policy.
            return translatePropDic;
        }
        #region 实例参数
        #region 模板被锁定
        #endregion
        #region 造型操作句柄
        #endregion
        #region 模型值
        #endregion
        #region 工作比例
        #endregion
        #region 开放式梯梁数
        #endregion

        #endregion
    }
    #endregion

}
