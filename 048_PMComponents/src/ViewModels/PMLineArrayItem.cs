/*
 * Turns one template XElement into the display data, image and stack count for a toolbox entry
 * that can be dragged, handing out a LineArrayBuilder as its drag payload. LineArrayItemCollection
 * pairs a category name with its templates and can push one stack count to all of them.
 */
using System.Windows.Media.Imaging;
using Caliburn.Micro;
using Foundation;
using Foundation.Extensions;
using Foundation.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Xml.XPath;
using System.Xml.Linq;
using TELTANEX.VALRIBEX.Storage;
using PMComponents.Interfaces;
using Utilities;

namespace PMComponents.ViewModels
{
    public class LineArrayItem : PropertyChangedBase, IPMLineArrayTemplateInfo,
		IDragSource
	{
		int _stackCount = 0;

		public XElement TheTemplate { get; private set; }
		public string ToolboxName { get; private set; }
		public string Detail { get; private set; }
		public string ImagePath { get; private set; }
		public bool IsSVG { get; private set; }
		public bool IsVariableCount { get; private set; }
		public bool IsLACImport { get; private set; }
		public BitmapImage Image { get; private set; }

		/// <summary>
		/// The setter logs and raises change notification only when the value actually changes.
		/// </summary>
		public int StackCount
		{
			get
			{ return _stackCount; }
			set
			{
				if (_stackCount != value)
				{
					_stackCount = value;
                    HLogger.Debug($"LineArrayItem StackCount set to {value} for template {ToolboxName}", "Toolbox");
					NotifyOfPropertyChange(() => StackCount);
				}
			}
		}

		readonly Dictionary<string, XElement> _venuePositionDictionary = new Dictionary<string, XElement>();

		public LineArrayItem(XElement myElement)
		{
			//Set here to avoid redundant property changed notifications.
			StackCount = 2;
			ParseXml(myElement);
		}

        /// <summary>
        /// Drags are identified by the template's toolbox name.
        /// </summary>
        public string DragIdentifier { get { return ToolboxName; } }
		public bool IsDragSource { get { return true; } }
		public object ProvideDataObject()
		{
			// Each call wraps this item in a new builder, so every drag gets its own payload
			// object.
			return new LineArrayBuilder( this );
		}

		public IEnumerable<KeyValuePair<string, XElement>> GetTemplates()
		{
			return _venuePositionDictionary;
		}

		private void ParseXml(XElement myElement)
		{
			// ToolboxName and ImagePath are required attributes here, because reading Value on a
			// missing attribute throws.
			ToolboxName = myElement.Attribute("ToolboxName").Value;

			if (myElement.Attribute("Detail") != null)
			{
				// Detail carries a separator prefix, so Detail="Main" becomes " - Main". Without
				// the attribute Detail stays null.
				Detail = " - " + myElement.Attribute("Detail").Value;
			}

			if (myElement.Attribute("IsSVG") != null)
			{
				// Any IsSVG attribute selects this branch, even one set to "false". Its value must
				// parse as true or false or Boolean.Parse throws, and the path is kept unchanged
				// with no bitmap loaded.
				IsSVG = Boolean.Parse(myElement.Attribute("IsSVG").Value);
				ImagePath = myElement.Attribute("ImagePath").Value;
				Image = null;
			}
			else
			{
				IsSVG = false;
				// Raster images get a "..//" prefix, so "img/a.png" becomes "..//img/a.png", which
				// is then loaded as a relative or absolute URI.
				ImagePath = "..//" + myElement.Attribute("ImagePath").Value;
				Image = new BitmapImage(new Uri(ImagePath, UriKind.RelativeOrAbsolute));
			}

			if (myElement.Attribute("VariableCount") != null)
			{
				// Only the presence of the attribute counts, so VariableCount="false" still sets
				// the flag. LACImport below works the same way.
				IsVariableCount = true;
			}

			if (myElement.Attribute("LACImport") != null)
			{
				IsLACImport = true;
			}

			TheTemplate = myElement;
		}
    }

	public class LineArrayItemCollection
    {
		public string Name { get; private set; }
		public IEnumerable<IPMLineArrayTemplateInfo> Templates { get; private set; }

		public LineArrayItemCollection(string name, IEnumerable<IPMLineArrayTemplateInfo> templates)
        {
			Name = name; 
			Templates = templates;
        }

        /// <summary>
        /// Assigns through the interface. For LineArrayItem entries, an item already at the count
        /// raises no notification.
        /// </summary>
        public void ResetStackCount(int count)
        {
            foreach (var line in Templates)
            {
                line.StackCount = count;
            }
        }
    }
}
