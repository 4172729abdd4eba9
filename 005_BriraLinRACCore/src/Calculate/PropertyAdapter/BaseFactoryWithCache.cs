/*
 * Collects the MEF-exported parts of type T and indexes their instances by the metadata's Code and
 * ComponentType, so a caller can fetch one by those two keys. MEF calls OnImportsSatisfied once
 * Parts is filled, and that fills the cache through InitializeCache. GetProduct then reads only
 * the cache, while New searches Parts by type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// 带缓存的工厂
    /// </summary>
    /// <typeparam name="T">
    /// T类型可以使用特性
    /// [Export(typeof(T))]
    /// [ExportMetadata("ComponentType", ComponentType.Model)]
    /// </typeparam>
    public abstract class BaseFactoryWithCache<T> : IPartImportsSatisfiedNotification, IFactoryWithCache<T>
        where T : class
    {
        /// <summary>
        /// Each Lazy exposes the part's Code and ComponentType metadata without creating the part
        /// until Value is read.
        /// </summary>
        [ImportMany]
        protected IEnumerable<Lazy<T, IComponentMetadata>> Parts;

        /// <summary>
        /// Static, so there is one cache per closed BaseFactoryWithCache&lt;T&gt;: every subclass
        /// and instance with the same T fills and reads the same dictionary.
        /// </summary>
        protected static readonly IDictionary<string, IDictionary<ComponentType, T>> PartCache = 
            new Dictionary<string, IDictionary<ComponentType, T>>();

        public void OnImportsSatisfied()
        {
            if (Parts == null)
            {
                return;
            }

            InitializeCache();
        }

        protected virtual void InitializeCache()
        {
            // Reading Value in the loop creates every imported part at this point.
            var parts = Parts.ToList();
            if (!parts.Any())
            {
                return;
            }
            foreach (var product in parts)
            {
                if (!PartCache.ContainsKey(product.Metadata.Code))
                {
                    PartCache[product.Metadata.Code] = new Dictionary<ComponentType, T>();
                }
                // A later part with the same Code and ComponentType replaces an earlier one.
                PartCache[product.Metadata.Code][product.Metadata.ComponentType] = product.Value;
            }
        }

        /// <summary>
        /// 根据条件获取产品
        /// </summary>
        /// <param name="component">构件类型</param>
        /// <param name="arg">计算方式</param>
        /// <returns></returns>
        public T GetProduct(ComponentType component, string arg)
        {
            // Code is the outer key. An unknown arg, or a Code with no part for component, throws
            // KeyNotFoundException.
            return PartCache[arg][component];
        }

        /// <summary>
        /// 根据类名获取产品
        /// </summary>
        /// <param name="typeName">产品类的程序集限定名、全名或类名</param>
        /// <returns></returns>
        public T New(string typeName)
        {
            // Only parts this factory imported are searched; an unknown name throws
            // KeyNotFoundException, as GetProduct does for an unknown key.
            var product = (Parts ?? Enumerable.Empty<Lazy<T, IComponentMetadata>>())
                .Select(part => part.Value)
                .FirstOrDefault(value => value != null && (value.GetType().AssemblyQualifiedName == typeName
                                                           || value.GetType().FullName == typeName
                                                           || value.GetType().Name == typeName));
            if (product == null)
            {
                throw new KeyNotFoundException(typeName);
            }
            return product;
        }
    }
}
