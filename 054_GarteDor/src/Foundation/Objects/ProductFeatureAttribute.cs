using System;

namespace Foundation.Objects
{
    /// <summary>
    /// Names the product feature (by its GUID) a node class belongs to; the consoles of one
    /// family share one feature.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ProductFeatureAttribute : Attribute
    {
        public ProductFeatureAttribute(string featureId)
        {
            FeatureId = new Guid(featureId);
        }

        public Guid FeatureId { get; private set; }
    }
}
