using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace BriraLin.Framework.Factories
{
    /// <summary>
    /// An abstract factory base class with one dependent key.
    /// Use keys wisely because searching a product could be slow.
    /// </summary>
    /// <typeparam name="T">The product interface.</typeparam>
    /// <typeparam name="TKey">The metadata key type.</typeparam>
    public abstract class FactoryWithOneKey<T, TKey> : IPartImportsSatisfiedNotification, IFactoryWithOneKey<T, TKey>
        where T : class
    {
        /// <summary>
        /// Filled by MEF with every export of T along with its key metadata, before
        /// OnImportsSatisfied runs.
        /// </summary>
        [ImportMany]
        protected IEnumerable<Lazy<T, IMetadataAttributeWithOneKey<TKey>>> Products;
        /// <summary>
        /// Static, so all instances of one closed generic type share a single cache, and each
        /// composed instance writes into it again.
        /// </summary>
        protected static readonly IDictionary<TKey, T> ProductsCache = new Dictionary<TKey, T>();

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

        #region IFactoryWithOneKey<T,TKey> Members

        /// <summary>
        /// Gets the product by the TKey parameter.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetProduct(TKey key)
        {
            // Throws KeyNotFoundException when no product was registered for the key, and does not
            // return null.
            return ProductsCache[key];
        }

        #endregion

        /// <summary>
        /// Initialize the products cache.
        /// </summary>
        protected virtual void InitializeCache()
        {
            // Products are sorted by ascending Priority and written by assignment, so when keys
            // clash the last one wins. For example, priorities 1 and 5 on the same key leave the
            // priority 5 product in the cache. Reading Value creates every product, and null
            // products are skipped.
            foreach (var product in Products.OrderBy(p => p.Metadata.Priority).Where(product => product.Value != null))
                ProductsCache[product.Metadata.Key] = product.Value;
        }
    }
}
