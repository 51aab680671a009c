/*
 * Loads line array template presets from an XML resource embedded in this assembly. XmlReader
 * parses the resource and yields its TemplateCategory elements. GetAllTemplates reads them through
 * a cache filled once under a lock and groups template items by category name. GetLineArrayItem
 * reparses the resource on every call and returns the item whose ToolboxName matches the name from
 * the array type's template attribute or the caller's name.
 */
namespace PMComponents
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Linq;
    using PMComponents.ViewModels;
    using Foundation;
    using Foundation.Interfaces;
    using TELTANEX.VALRIBEX.Controls;
    using Utilities;
    using Views = PMComponents.Views;

    /// <summary>
    /// Provides routines for managing Line Array Template presets.
    /// </summary>
    public static class ArrayTemplateHelper
    {
        /// <summary>
        /// Reads the LineArrayTemplates.xml and returns a Dictionary of Line Array Templates using Category as the key.
        /// </summary>
        /// <returns>A Dictionary of Line Array Templates using Category as the key.</returns>
        public static Dictionary<string, IEnumerable<IPMLineArrayTemplateInfo>> GetAllTemplates()
        {
            // The capacity of 2 is only an initial size; the dictionary grows with the number of
            // categories.
            Dictionary<string, IEnumerable<IPMLineArrayTemplateInfo>> arrList = new Dictionary<string, IEnumerable<IPMLineArrayTemplateInfo>>(2);

            foreach (XElement category in GetCachedTemplateCategories())
            {
                XAttribute nameAttr = category.Attribute("Name");
                XAttribute elementNameAttr = category.Attribute("ElementName");

                // Categories missing either attribute are skipped rather than failing the whole
                // load.
                if (nameAttr != null && elementNameAttr != null)
                {
                    string arrayKey = nameAttr.Value;

                    string elementName = elementNameAttr.Value;
                    // The capacity is only a sizing hint: 15 for the legacy category, 5 for the
                    // others.
                    List<IPMLineArrayTemplateInfo> items = new List<IPMLineArrayTemplateInfo>(arrayKey == "Legacy Templates" ? 15 : 5);

                    // Add throws if two categories share the same Name.
                    arrList.Add(arrayKey, items);

                    // Only direct children with the category's element name become items;
                    // GetLineArrayItem searches all descendants instead.
                    foreach (XElement el in category.Elements(elementName))
                    {
                        LineArrayItem newArrayItem = new LineArrayItem(el);
                        items.Add(newArrayItem);
                    }
                }
            }
            return arrList;
        }

        /// <summary>
        /// Retrieves the specified array template.
        /// </summary>
        /// <param name="arrayType">The array type to retrieve the template information for.</param>
        /// <param name="name">Optional parameter to update the name associated with the item returned.</param>
        /// <returns>Returns the requested line array template information or null.</returns>
        public static IPMLineArrayTemplateInfo GetLineArrayItem(DroppedArrayType arrayType, string name = null)
        {
            IPMLineArrayTemplateInfo newItem = null;
            TemplateAttribute templateAttr = DroppedArrayTypeUtility.GetAttribute(arrayType);

            if (templateAttr != null && !string.IsNullOrWhiteSpace(templateAttr.Category))
            {
                // A lookup needs a name either from the template attribute or from the caller;
                // with neither, null is returned.
                if (!string.IsNullOrWhiteSpace(templateAttr.Name) || !string.IsNullOrWhiteSpace(name))
                {
                    // This reads the resource fresh instead of using the cache, so each call
                    // parses the XML again.
                    foreach (XElement category in XmlReader())
                    {
                        // Here every category is expected to carry Name and ElementName;
                        // GetAllTemplates skips those that lack them.
                        if (category.Attribute("Name").Value == templateAttr.Category)
                        {
                            string elementName = category.Attribute("ElementName").Value;
                            if (!string.IsNullOrWhiteSpace(elementName))
                            {
                                IEnumerable<XElement> items = category.Descendants(elementName);
                                if (items != null)
                                {
                                    // The attribute's own name takes precedence over the caller's
                                    // name.
                                    string searchStr = string.IsNullOrWhiteSpace(templateAttr.Name) ? name : templateAttr.Name;
                                    foreach (XElement item in items)
                                    {
                                        IPMLineArrayTemplateInfo candidate = new LineArrayItem(item);
                                        if (searchStr == candidate.ToolboxName)
                                        {
                                            newItem = candidate;
                                            // Break leaves only the item loop, so a later category
                                            // with the same Name and a matching item replaces this
                                            // result.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return newItem;
        }

        /// <summary>
        /// A null stream is turned into an exception, and the catch then wraps every failure into a
        /// plain Exception prefixed with the file name, which drops the original exception type.
        /// </summary>
        private static Stream GetEmbeddedFile(Assembly asm, string fileName)
        {
            try
            {
                Stream stream = asm.GetManifestResourceStream(fileName);
                if (stream == null)
                {
                    throw new Exception("Could not locate embedded resource '" + fileName + "' in assembly '" + asm.FullName + "'");
                }

                return stream;
            }
            catch (Exception ex)
            {
                throw new Exception(fileName + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Holds a deferred Descendants query over the parsed root, so the file is read once but
        /// the tree is walked again on each enumeration.
        /// </summary>
        static IEnumerable<XElement> _cachedTemplateCategories = null;

        // Added locking to mitigate multi-processor race condition.
        static readonly object _cacheLock = new object();

        static IEnumerable<XElement> GetCachedTemplateCategories()
        {
            // Double-checked: the outer test avoids taking the lock once the cache is set, and the
            // inner test stops a second thread that waited on the lock from parsing again.
            if (_cachedTemplateCategories == null)
            {
                // Added locking to mitigate multi-processor race condition.
                lock (_cacheLock)
                {
                    if (_cachedTemplateCategories == null)
                    {
                        _cachedTemplateCategories = XmlReader();
                    }
                }
            }

            return _cachedTemplateCategories;
        }

        static IEnumerable<XElement> XmlReader()
        {
            XElement root = null;
            // The resource name is the default namespace plus the folder path of the embedded
            // file.
            using (Stream stream = GetEmbeddedFile(Assembly.GetAssembly(typeof(ArrayTemplateHelper)), "PMComponents.Resources.LineArrayTemplates.xml"))
            {
                TelnetLog.Assert(stream != null);

                using (XmlReader reader = new XmlTextReader(stream))
                {
                    root = XElement.Load(reader);
                }
                stream.Close();
            }

            // Descendants is evaluated lazily, so the returned sequence keeps the root alive and
            // finds categories at any depth.
            return root.Descendants("TemplateCategory");
        }
    }
}
