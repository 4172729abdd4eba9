using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.Framework.Factories
{
    /// <summary>
    /// An abstract factory base class with two dependent keys.
    /// Use keys wisely because searching a product could be slow.
    /// </summary>
    /// <typeparam name="T">The product interface.</typeparam>
    /// <typeparam name="TKey1">First metadata key type</typeparam>
    /// <typeparam name="TKey2">Second metadata key type</typeparam>
    public abstract class FactoryWithTwoKeys<T, TKey1, TKey2> : IPartImportsSatisfiedNotification, IFactoryWithTwoKeys<T, TKey1, TKey2>
        where T : class
    {
        /// <summary>
        /// Filled by MEF with every export of T along with both keys, before OnImportsSatisfied
        /// runs.
        /// </summary>
        [ImportMany]
        protected IEnumerable<Lazy<T, IMetadataAttributeWithTwoKeys<TKey1, TKey2>>> Products;
        /// <summary>
        /// Static and nested by Key1 and then Key2, and shared by all instances of one closed
        /// generic type.
        /// </summary>
        protected static readonly IDictionary<TKey1, IDictionary<TKey2, T>> ProductsCache = new Dictionary<TKey1, IDictionary<TKey2, T>>();

        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// Called when this part is ready and all precedent import parts have been imported. 
        /// Use to initialize cache.
        /// </summary>
        public void OnImportsSatisfied()
        {
            InitializeCache();
        }

        #endregion

        #region IFactoryWithTwoKeys<T,TKey1,TKey2> Members

        /// <summary>
        /// Gets the product by specific keys.
        /// </summary>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <returns></returns>
        public T GetProduct(TKey1 key1, TKey2 key2)
        {
            // Throws KeyNotFoundException if either key is missing, so a known Key1 can still fail
            // on its Key2.
            return ProductsCache[key1][key2];
        }

        #endregion

        /// <summary>
        /// Initialize the product cache.
        /// </summary>
        protected virtual void InitializeCache()
        {
            // Unlike the one-key factory, this keeps the import order and ignores priority, so
            // when two products share the same pair of keys, the later export overwrites the
            // earlier one. Reading Value creates each product.
            foreach (var product in Products.Where(product => product.Value != null))
            {
                // Makes the inner dictionary the first time a Key1 is seen, so the assignment
                // below never indexes a missing entry.
                if (!ProductsCache.ContainsKey(product.Metadata.Key1))
                    ProductsCache.Add(product.Metadata.Key1, new Dictionary<TKey2, T>());
                ProductsCache[product.Metadata.Key1][product.Metadata.Key2] = product.Value;
            }
        }
    }
}
