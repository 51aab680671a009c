/*
 * Uses enum members as XML names: a member's ToString becomes the element or attribute name.
 * Writes are chained extension calls that set an attribute and return the same element. Every read
 * goes through Parse, which first tries the member's own name. If that result is null, or for
 * ReadXElements an empty sequence, Parse retries once with the name from the member's
 * XMLBackwardCompatibileTagAttribute. It returns the second result even when that also finds
 * nothing.
 */
using Foundation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Utilities;

namespace TELTANEX.VALRIBEX.Storage
{
    internal static class XMLTagUtility
    {
        public static XElement CreateElement(Enum key)
        {
            return new XElement(key.ToString());
        }

        /// <summary>
        /// A null value removes the attribute rather than writing an empty one.
        /// </summary>
        public static XElement WriteAttributeValue(this XElement element, Enum key, object value)
        {
            element.SetAttributeValue(key.ToString(), value);

            return element;
        }

        public static XAttribute ReadAttribute(this XElement element, Enum key)
        {
            return Parse<XAttribute>(element, key, (e) => {
                return e.Attribute;
            });
        }

        public static IEnumerable<XElement> ReadXElements(this XElement element, Enum key)
        {
            // The lambda reads the outer element instead of e, but Parse passes that same element,
            // so both refer to one node. Only direct children are returned.
            return Parse<IEnumerable<XElement>>(element, key, (e) => {
                return element.Elements;
            }, (e) => {
                // An empty sequence also triggers the legacy-name retry, because unlike null it
                // would otherwise count as found.
                return e.Count() == 0;
            });
        }

        public static XElement ReadElement(this XElement element, Enum key)
        {
            return Parse<XElement>(element, key, (e) => {
                return e.Element;
            });
        }

        /// <summary>
        /// Example: with no "FilterData" children, ReadXElements(XMLTag.FilterData) retries with
        /// "LACFilterData". A key without a legacy tag returns the first result unchanged.
        /// </summary>
        private static T Parse<T>(XElement element, Enum key, Func<XElement, Func<XName, T>> action, Predicate<T> checkBackwardCompatibility = null)
        {
            if(checkBackwardCompatibility == null) { checkBackwardCompatibility = (e) => { return false; }; }

            var defaultTag = key.ToString();
            var res = action(element)(defaultTag);

            if(res == null || checkBackwardCompatibility(res)) 
            {
                if(TryBackwardCompatibileTag(key, out defaultTag))
                {
                    res = action(element)(defaultTag);
                }
            }

            return res;
        }

        private static bool TryBackwardCompatibileTag(Enum key, out string value)
        {
            var isBackwardCompatible = false;
            value = string.Empty;

            // A tag whose value is blank or whitespace counts as absent, so no retry happens.
            var tag = General.GetEnumAttribute<XMLBackwardCompatibileTagAttribute>(key);
            if (tag != null && !string.IsNullOrWhiteSpace(tag.Value))
            {
                value = tag.Value;
                isBackwardCompatible = true;
            }

            return isBackwardCompatible;
        }
    }
}
