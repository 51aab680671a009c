/*
 * Attribute that can carry a ProductType and matches objects whose string form parses to that same
 * enum value.
 */
using System;
using LACUtilities;

namespace LACModel
{
    public class ProductTypeAttribute : Attribute
    {
        public ProductTypeAttribute() { /* not defined */ }
        public ProductTypeAttribute(ProductType productType) { _productType = productType; }

        private ProductType? _productType = null;

        public override bool Match(object obj)
        {
            // If no type is stored, the object is null, or Enum.TryParse rejects its string,
            // matching falls back to Attribute.Match.
            if (_productType == null) { return base.Match(obj); } 
            if (obj == null) { return base.Match(obj); }

            ProductType pType;
            if (!Enum.TryParse(obj.ToString(), out pType)) { return base.Match(obj); }

            return pType == _productType;
        }
    }

}
