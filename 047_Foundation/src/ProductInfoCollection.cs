using System.Collections.Generic;
using Foundation.Interfaces;

namespace Foundation.Interfaces
{
    /// <summary>
    /// The products the application knows, keyed by product (class) name.
    /// </summary>
    public class ProductInfoCollection
    {
        private readonly Dictionary<string, IProductInfo> _collection = new Dictionary<string, IProductInfo>();

        /// <summary>The products.</summary>
        public IEnumerable<IProductInfo> Collection
        {
            get { return _collection.Values; }
        }

        public IEnumerable<string> Keys
        {
            get { return _collection.Keys; }
        }

        public IProductInfo this[string productName]
        {
            get { return _collection[productName]; }
        }

        /// <summary>
        /// Adds or replaces the product under its name.
        /// </summary>
        public void Add(IProductInfo product)
        {
            _collection[product.ProductName] = product;
        }

        public bool Contains(string productName)
        {
            return productName != null && _collection.ContainsKey(productName);
        }

        public bool Remove(string productName)
        {
            return _collection.Remove(productName);
        }

        /// <summary>
        /// The product with this class name, or null.
        /// </summary>
        public IProductInfo FindProductClassName(string className)
        {
            IProductInfo info;
            return className != null && _collection.TryGetValue(className, out info) ? info : null;
        }

        public IProductInfo GetProdInfoFromClassName(string className)
        {
            return FindProductClassName(className);
        }

        /// <summary>
        /// Two class names are equivalent when they name the same known product.
        /// </summary>
        public bool IsEquivalentClassName(string className1, string className2)
        {
            IProductInfo info = FindProductClassName(className1);
            return info != null && ReferenceEquals(info, FindProductClassName(className2));
        }
    }
}
