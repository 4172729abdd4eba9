using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Common.RevitUtilities {
    /// <summary>
    /// 获取相交的Element
    /// </summary>
    public interface IIntersect {
        #region 获取Element的方式
        /// <summary>
        ///  基准Element和跟它相交的Element的集合
        /// </summary>
        IEnumerable<IElement> GetIntersectsEnumerable(IDocument document, IElement element);

        /// <summary>
        ///  基准Element和跟它相交的Element的集合
        /// </summary>
        IEnumerable<IElement> GetIntersectsEnumerable<T>(IDocument document, IElement element) where T:IElement;

        /// <summary>
        /// 获取与模型相交的模型
        /// </summary>
        IEnumerable<ModelInstance> GetIntersectsEnumerable(IDocument document, ModelInstance model);

        /// <summary>
        /// 获取与模型相交的模型
        /// </summary>
        IEnumerable<ModelInstance> GetIntersectsEnumerable<T>(IDocument document, ModelInstance model) where T:IElement;

        /// <summary>
        ///  基准Element和跟它相交的Element的集合
        /// </summary>
        IList<IElement> GetIntersects(IDocument document, IElement element);

        /// <summary>
        ///  基准Element和跟它相交的Element的集合
        /// </summary>
        IList<IElement> GetIntersects<T>(IDocument document, IElement element) where T:IElement;

        /// <summary>
        /// 获取与模型相交的模型
        /// </summary>
        IList<ModelInstance> GetIntersects(IDocument document, ModelInstance model);

        /// <summary>
        /// 获取与模型相交的模型
        /// </summary>
        IList<ModelInstance> GetIntersects<T>(IDocument document, ModelInstance model) where T:IElement;
        /// <summary>
        ///  获取与基准Element相交的一个Element
        /// </summary>
        IElement GetIntersectOne(IDocument document, IElement element);

        /// <summary>
        ///  获取与基准Element相交的一个Element
        /// </summary>
        IElement GetIntersectOne<T>(IDocument document, IElement element) where T:IElement;

        /// <summary>
        /// 获取与模型相交的一个模型
        /// </summary>
        ModelInstance GetIntersectOne(IDocument document, ModelInstance model);

        /// <summary>
        /// 获取与模型相交的一个模型
        /// </summary>
        ModelInstance GetIntersectOne<T>(IDocument document, ModelInstance model) where T:IElement;

        /// <summary>
        /// 两个模型是否相交
        /// </summary>
        bool IsIntersect(ModelInstance first, ModelInstance second);
        #endregion
    }
}
