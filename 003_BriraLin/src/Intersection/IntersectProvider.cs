/*
 * Exposes intersection queries as a shared MEF part that implements IIntersect. Every public
 * overload funnels into enumeratesGetIntersects, for either an IElement or a ModelInstance. The
 * result is then shaped in one of three ways: the raw sequence, optionally filtered by runtime
 * type T; a List copy; or only the first item. The list and single-item forms turn a null sequence
 * into a null result.
 */
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Common.RevitUtilities;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using BriraLin.RAC.Core.Core.RevitModel.Actions;
using BriraLin.RAC.Core.Core.ComponentManager;
using System.Linq;

namespace Intersection
{
        /// <summary>
        /// 相交元素获取功能封装类
        /// </summary>
        [Export(typeof(IIntersect))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        partial class IntersectProvider : IIntersect
        {
        #region   field

            /// <summary>
            /// Both properties are set by MEF composition through Import. An instance constructed
            /// outside a container leaves them null unless other code assigns them.
            /// </summary>
            [Import]
            internal    ICreationApplication             CreationApplication { get; set; }
            [Import]
            internal    IRevitModelManager               RevitModelManager { get; set; }

        #endregion

        #region   IIntersect 成员

        /// <summary>
        /// 获得所有相交的Element
        /// </summary>
        /// <param name="doc">当前文档</param>
        /// <param name="elem">作为计算的元素</param>
        /// <returns>相交元素</returns>
        public IEnumerable<IElement> GetIntersectsEnumerable( IDocument doc, IElement elem)
            {
                // Returns the helper's sequence unchanged, including null. If that sequence is
                // lazy, the query runs only when the caller enumerates it.
                return enumeratesGetIntersects( doc, elem );
            }

            /// <summary>
            /// 获得所有相交的Element
            /// </summary>
            /// <typeparam name="T">过滤的Element类型</typeparam>
            /// <param name="doc">当前文档</param>
            /// <param name="elem">作为计算的元素</param>
            /// <returns>相交元素</returns>
            public IEnumerable<IElement> GetIntersectsEnumerable<T>( IDocument doc, IElement elem) where T : IElement
            {
                IEnumerable<IElement> elements = enumeratesGetIntersects(doc, elem);
                // The filter is a runtime type test, so only objects that implement T are kept.
                // Where throws ArgumentNullException on a null source, so the filtered overloads
                // never return null.
                return from e in elements where (e is T)select e;
            }

            /// <summary>
            /// 获得所有相交的构件实例
            /// </summary>
            /// <param name="doc">当前文档</param>
            /// <param name="elemInst">构件实例</param>
            /// <returns>返回此构件实例相交的构件实例</returns>
            public IEnumerable<ModelInstance> GetIntersectsEnumerable(IDocument doc, ModelInstance elemInst)
            {
                // The compiler picks the ModelInstance overload of the helper from the argument's
                // static type.
                return enumeratesGetIntersects(doc, elemInst);
            }

            /// <summary>
            /// 获得所有相交的构件实例
            /// </summary>
            /// <typeparam name="T">过滤的类型</typeparam>
            /// <param name="doc">当前文档</param>
            /// <param name="elemInst">构件实例</param>
            /// <returns>返回此构件实例相交的构件实例</returns>
            public IEnumerable<ModelInstance> GetIntersectsEnumerable<T>(IDocument doc, ModelInstance elemInst) where T : IElement
            {
                IEnumerable<ModelInstance> elements = enumeratesGetIntersects(doc, elemInst);
                // Applies the same filter to model instances: an item is kept only if the
                // ModelInstance object itself is also a T.
                return from e in elements where (e is T) select e;
            }

            /// <summary>
            /// 获得所有相交的Element
            /// </summary>
            /// <param name="doc">当前文档</param>
            /// <param name="elem">作为计算的元素</param>
            /// <returns>相交元素</returns>
            public IList<IElement> GetIntersects(IDocument doc, IElement elem)
            {
                var ie = GetIntersectsEnumerable(doc, elem);
                // ToList enumerates the sequence once and copies the references into a new List. A
                // null sequence gives null.
                return ie != null ? ie.ToList<IElement>() : null;
            }

            /// <summary>
            /// 获得所有相交的Element
            /// </summary>
            /// <typeparam name="T">过滤的Element类型</typeparam>
            /// <param name="doc">当前文档</param>
            /// <param name="elem">作为计算的元素</param>
            /// <returns>相交元素</returns>
            public IList<IElement> GetIntersects<T>(IDocument doc, IElement elem) where T : IElement
            {
                var ie = GetIntersectsEnumerable<T>(doc, elem);
                // The filtered sequence is never null, so this always returns a list, which may be
                // empty.
                return ie != null ? ie.ToList<IElement>() : null;
            }

            /// <summary>
            /// 获得所有相交的构件实例
            /// </summary>
            /// <param name="doc">当前文档</param>
            /// <param name="elemInst">构件实例</param>
            /// <returns>返回此构件实例相交的构件实例</returns>
            public IList<ModelInstance> GetIntersects(IDocument doc, ModelInstance elemInst)
            {
                var ie = GetIntersectsEnumerable(doc, elemInst);
                // The ModelInstance forms mirror the IElement ones, copying the helper's result
                // into a List or returning null.
                return ie != null ? ie.ToList<ModelInstance>() : null;
            }

            /// <summary>
            /// 获得所有相交的构件实例
            /// </summary>
            /// <typeparam name="T">过滤的类型</typeparam>
            /// <param name="doc">当前文档</param>
            /// <param name="elemInst">构件实例</param>
            /// <returns>返回此构件实例相交的构件实例</returns>
            public IList<ModelInstance> GetIntersects<T>(IDocument doc, ModelInstance elemInst) where T : IElement
            {
                var ie = GetIntersectsEnumerable<T>(doc, elemInst);
                return ie != null ? ie.ToList<ModelInstance>() : null;
            }

            /// <summary>
            /// 获取唯一相交的Element
            /// </summary>
            /// <param name="doc">当前文档</param>
            /// <param name="elem">作为计算的元素</param>
            /// <returns>相交元素</returns>
            public IElement GetIntersectOne( IDocument doc, IElement elem)
            {
                var e = GetIntersectsEnumerable(doc, elem);
                // First throws InvalidOperationException on an empty sequence, so an element with
                // no intersections throws here. Only a null sequence gives null.
                return e != null ? e.First() : null;
            }

            /// <summary>
            /// 获取唯一相交的Element
            /// </summary>
            /// <typeparam name="T">过滤的Element类型</typeparam> 
            /// <param name="doc">当前文档</param>
            /// <param name="elem">作为计算的元素</param>
            /// <returns>相交元素</returns>
            public IElement GetIntersectOne<T>( IDocument doc, IElement elem) where T : IElement
            {
                var e = GetIntersectsEnumerable<T>(doc, elem);
                // The filtered sequence is never null, so the null branch is not taken and an
                // empty filter result throws from First.
                return e != null ? e.First() : null;
            }

            /// <summary>
            /// 获取唯一相交的构件实例
            /// </summary>
            /// <param name="doc">当前文档</param>
            /// <param name="elemInst">构件实例</param>
            /// <returns>返回此构件实例相交的构件实例</returns>
            public ModelInstance GetIntersectOne(IDocument doc, ModelInstance elemInst)
            {
                var e = GetIntersectsEnumerable(doc, elemInst);
                // Same contract for model instances: a null sequence gives null, an empty one
                // throws, and otherwise the first item in enumeration order is returned.
                return e != null ? e.First() : null;
            }

            /// <summary>
            /// 获取唯一相交的构件实例
            /// </summary>
            /// <typeparam name="T">过滤的类型</typeparam>
            /// <param name="doc">当前文档</param>
            /// <param name="elemInst">构件实例</param>
            /// <returns>返回此构件实例相交的构件实例</returns>
            public ModelInstance GetIntersectOne<T>(IDocument doc, ModelInstance elemInst) where T : IElement
            {
                var e = GetIntersectsEnumerable<T>(doc, elemInst);
                return e != null ? e.First() : null;
            }

        #endregion
        }
}
