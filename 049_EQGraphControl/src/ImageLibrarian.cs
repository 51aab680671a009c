/*
 * Keeps one shared cache of images keyed by integer handles, loading them from embedded resources
 * or files, or registering in-memory images that are matched by size and MD5 hash. Handles come
 * from a counter that Clear resets, so handles restart at 1 after a Clear. MarkItem stamps an item
 * with the current tag, and SetNextGarbageCollectionTag moves that tag on. ToXml and FromXml save
 * and restore the library. While Integrating is true, FromXml merges loaded images into existing
 * ones and records old-to-new handles for GetForwardingHandle. Setting Integrating clears that
 * map, so it must be set before FromXml and read back before it changes again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using EQGraphControl;
using LACUtilities;

namespace TELTANEX.VALRIBEX.Controls
{
	/// <summary>
	/// Holds one image with its flipped copy, hash, source kind, name and tag; handle, name and
	/// kind are fixed at construction.
	/// </summary>
	public class ImageInfoItem
	{
		/// <summary>
		/// Marks an item that failed to load or was never stored; the lookups also use -1 for "not
		/// found".
		/// </summary>
		public const int BogusHandle = -1;

		readonly int _handle;
		Image _image;
		Image _imageFlipped;
		readonly ResType _resType;
		readonly string _resourceName;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][DefaultValue(BogusHandle)]
		public int Handle => _handle;

		[DefaultValue(null)]
		public Image Image
		{
			get { return _image; }
			set { _image = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][DefaultValue(null)]
		public Image ImageFlipped => _imageFlipped;

		/// <summary>
		/// Base64 MD5 of the encoded image, or empty when hashing failed or there is no image.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][DefaultValue(null)]
		public string ImageHash { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][DefaultValue(ResType.UNKNOWN)]
		public ResType ResType => _resType;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][DefaultValue(null)]
		public string ResourceName => _resourceName;

		/// <summary>
		/// MarkItem sets this to the librarian's current tag.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][DefaultValue(0)]
		public int GarbageCollectionTag { get; set; }

		public ImageInfoItem()
		{
			_handle = BogusHandle;
			_image = null;
			_imageFlipped = null;
			ImageHash = null;
			_resType = ResType.UNKNOWN;
			_resourceName = null;
			GarbageCollectionTag = 0;
		}

		/// <summary>
		/// The hash is stored as given, and when flipped is true the flipped copy is made at once.
		/// </summary>
		public ImageInfoItem(int handle, string resourceName, Image image, bool flipped, ResType resType, string imgHash)
		{
			_handle = handle;
			_image = image;
			ImageHash = imgHash;
			if (flipped)
				FlipImage();
			_resourceName = resourceName;
			_resType = resType;
			GarbageCollectionTag = 0;
		}

		public ImageInfoItem(int handle, string resourceName, Image image, bool flipped, ResType resType) : this(handle, resourceName, image, flipped, resType, ImageLibrarian.MakeImageHash(image))
		{
		}

		/// <summary>
		/// The copy is built once and reused, leaving the original untouched; Rotate90FlipX swaps
		/// the dimensions, so a 20x10 image gives a 10x20 copy.
		/// </summary>
		public void FlipImage()
		{
			if (_imageFlipped == null && _image != null)
			{
				_imageFlipped = new Bitmap(_image);
				_imageFlipped.RotateFlip(RotateFlipType.Rotate90FlipX);
			}
		}
	}

	public class ImageLibrarian
	{
		/// <summary>
		/// Created in the static constructor; the private constructor allows no other instance.
		/// </summary>
		static readonly ImageLibrarian _Instance;
		readonly ImageDictionary _dictionary;
		readonly IntegrationList _integrationList;
		/// <summary>
		/// NextHandle pre-increments this, so the first handle after construction or Clear is 1,
		/// never 0.
		/// </summary>
		int _lastHandle;
		bool _integrating;
		int _gcTag;
		static readonly MD5 Md5 = new MD5CryptoServiceProvider();

		static ImageLibrarian()
		{
			_Instance = new ImageLibrarian();
		}

		public static ImageLibrarian Instance => _Instance;

		ImageLibrarian()
		{
			_dictionary = new ImageDictionary();
			_integrationList = new IntegrationList();
		}

		public event VoidFunctionDelegate Serializing
		{
			add {}
			remove {}
		}

		/// <summary>
		/// A handle is consumed even when loading fails; a failure shows a message and returns an
		/// unstored item with BogusHandle and an empty name. Kinds other than THIS_DLL and FILE
		/// keep their handle but get no image.
		/// </summary>
		public ImageInfoItem NewImageInfo(string resourceName, ResType resType, bool flipped)
		{
			int handle = NextHandle();
			Image image = null;
			try
			{
				if (!String.IsNullOrEmpty(resourceName))
				{
					if (resType == ResType.THIS_DLL)
						image = new Bitmap(typeof(Resfinder), resourceName);
					else if (resType == ResType.FILE)
						image = Image.FromFile(resourceName);
				}
				else
					handle = -1;
			}
			catch (Exception ex)
			{
				handle = -1;
				resourceName = "";
				image = null;
				BaseMessageBox.Show(ex.ToString());
			}
			return new ImageInfoItem(handle, resourceName, image, flipped, resType);
		}

		private ImageInfoItem NewImageInfo(Image image, ResType resType, string imageHash)
		{
			int handle = NextHandle();
			// For example, handle 7 gets the name "<<<7>>>".
			string resName = "<<<" + handle + ">>>";
			return new ImageInfoItem(handle, resName, image, false, resType, imageHash);
		}

		int NextHandle()
		{
			return ++_lastHandle;
		}

		public void Clear()
		{
			_lastHandle = 0;
			_dictionary.Clear();
			_integrationList.Clear();
			_gcTag = 0;
		}

		public void SetNextGarbageCollectionTag()
		{
			++_gcTag;
		}

		public int GarbageCollectionTag => _gcTag;

		/// <summary>
		/// An unknown handle is ignored, because the underlying Hashtable returns null for a
		/// missing key.
		/// </summary>
		public void MarkItem(int handle)
		{
			ImageInfoItem item = _dictionary[handle];
			if (item != null)
				item.GarbageCollectionTag = _gcTag;
		}

		public bool Integrating
		{
			get { return _integrating; }
			set { _integrating = value; _integrationList.Clear(); }
		}

		/// <summary>
		/// While integrating, the handle must have been recorded by FromXml; a handle with no entry
		/// cannot be unboxed to int.
		/// </summary>
		public int GetForwardingHandle(int handle)
		{
			if (_integrating == false)
				return handle;
			else
				return _integrationList[handle];
		}

		/// <summary>
		/// The flipped copy is created the first time it is asked for.
		/// </summary>
		public Image GetImage(int handle, bool getFlipped)
		{
			ImageInfoItem item = _dictionary[handle];
			if (item != null)
			{
				if (getFlipped)
				{
					item.FlipImage();
					return item.ImageFlipped;
				}
				else
					return item.Image;
			}
			return null;
		}

		/// <summary>
		/// Linear scan that never creates an entry, unlike the LookupResource overloads that take a
		/// name.
		/// </summary>
		public int LookupHandle(string resourceName, ResType resType)
		{
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				if (item.ResourceName == resourceName && item.ResType == resType)
					return item.Handle;
			}
			return -1;
		}

		public ImageInfoItem LookupResource(int handle)
		{
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				if (item.Handle == handle)
					return item;
			}
			return null;
		}

		/// <summary>
		/// A failed load is returned but not stored, so the next call tries to load it again.
		/// </summary>
		public ImageInfoItem LookupResource(string resourceName, ResType resType)
		{
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				if (item.ResourceName == resourceName && item.ResType == resType)
					return item;
			}
			ImageInfoItem nuItem = NewImageInfo(resourceName, resType, false);
			if (nuItem.Handle != ImageInfoItem.BogusHandle)
				_dictionary.Add(nuItem);
			return nuItem;
		}

		/// <summary>
		/// An existing SPECIAL or THIS_DLL entry matches, but a new entry is always loaded as
		/// THIS_DLL.
		/// </summary>
		public ImageInfoItem LookupResource(string resourceName)
		{
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				if (item.ResourceName == resourceName && (item.ResType == ResType.THIS_DLL || item.ResType == ResType.SPECIAL))
					return item;
			}
			ImageInfoItem nuItem = NewImageInfo(resourceName, ResType.THIS_DLL, false);
			if (nuItem.Handle != ImageInfoItem.BogusHandle)
				_dictionary.Add(nuItem);
			return nuItem;
		}

		/// <summary>
		/// Writes every image inside the caller's ImageLibrarian element: one Image element each
		/// with its handle, name, kind and flip, the picture as Base64 PNG.
		/// </summary>
		public void ToXml(XmlWriter w)
		{
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				w.WriteStartElement("Image");
				w.WriteAttributeString("Handle", item.Handle.ToString());
				w.WriteAttributeString("Name", item.ResourceName ?? "");
				w.WriteAttributeString("ResType", item.ResType.ToString());
				// An item with no image leaves the element empty, which FromXml reads back as a
				// null image.
				if (item.Image != null)
				{
					using (MemoryStream ms = new MemoryStream())
					{
						// Images are written as PNG whatever their source format.
						item.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
						w.WriteString(Convert.ToBase64String(ms.ToArray()));
					}
				}
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads the Image elements of an ImageLibrarian element (the reader on its start). While
		/// integrating, each image joins the library as LookupResource finds or adds it and its old
		/// handle forwards to the library's; otherwise it keeps its handle.
		/// </summary>
		public void FromXml(XmlReader r)
		{
			// An empty element has no children, and reading past it would consume the caller's
			// next node.
			if (r.IsEmptyElement)
				return;
			// The depth identifies the matching end tag, so nested content does not end the loop
			// early.
			int depth = r.Depth;
			r.Read();
			while (!r.EOF && !(r.NodeType == XmlNodeType.EndElement && r.Depth == depth))
			{
				if (r.NodeType != XmlNodeType.Element || r.Name != "Image")
				{
					r.Read();
					continue;
				}
				int handle = Convert.ToInt32(r.GetAttribute("Handle"));
				string name = r.GetAttribute("Name");
				// A missing ResType attribute becomes UNKNOWN; a name that is not a ResType member
				// makes Enum.Parse throw.
				ResType resType = (ResType)Enum.Parse(typeof(ResType), r.GetAttribute("ResType") ?? "UNKNOWN");
				string data = "";
				// ReadElementContentAsString also moves past the end tag, so neither branch needs
				// a further Read.
				if (r.IsEmptyElement)
					r.Read();
				else
					data = r.ReadElementContentAsString();
				Image image = data.Length == 0 ? null : Image.FromStream(new MemoryStream(Convert.FromBase64String(data)));
				if (_integrating)
				{
					// Images are merged by content, and imageless entries by name and kind; for
					// example, a saved handle 3 that matches the library's handle 12 is recorded
					// as 3 -> 12.
					ImageInfoItem item = image != null ? LookupResource(image, resType) : LookupResource(name, null, resType);
					_integrationList.Add(handle, item.Handle);
				}
				else
				{
					_dictionary.Add(new ImageInfoItem(handle, name, image, false, resType));
					// The saved handle is kept and the counter is raised past it; loading handles
					// 4 and 9 leaves 9, so the next new handle is 10.
					_lastHandle = Math.Max(_lastHandle, handle);
				}
			}
		}

		/// <summary>
		/// A null image gives an unstored BogusHandle item. Otherwise the same reference matches
		/// first, then items of the same kind and size are compared by hash, and a new entry gets a
		/// synthetic name.
		/// </summary>
		public ImageInfoItem LookupResource(Image image, ResType resType)
		{
			if (image == null)
				return new ImageInfoItem(ImageInfoItem.BogusHandle, null, null, false, ResType.UNKNOWN);
			string imgHash = MakeImageHash(image);
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				if (image == item.Image)
					return item;
				if (item.ResType == resType && item.Image != null && item.Image.Height == image.Height && item.Image.Width == image.Width)
				{
					// Items missing a hash get one here, and it is stored so later comparisons
					// reuse it.
					if (String.IsNullOrEmpty(item.ImageHash))
						item.ImageHash = MakeImageHash(item.Image);
					if (item.ImageHash.Equals(imgHash))
						return item;
				}
			}
			ImageInfoItem nuItem = NewImageInfo(image, resType, imgHash);
			if (nuItem.Handle != ImageInfoItem.BogusHandle)
				_dictionary.Add(nuItem);
			return nuItem;
		}

		/// <summary>
		/// The hash covers the bytes encoded in the image's own format, not its pixels. A save
		/// failure shows a message and returns an empty string.
		/// </summary>
		public static string MakeImageHash(Image image)
		{
			if (image == null)
				return string.Empty;
			byte[] hash;
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();
				image.Save(ms, image.RawFormat);
				byte[] b = ms.ToArray();
				hash = Md5.ComputeHash(b);
			}
			catch (Exception ex)
			{
				BaseMessageBox.Show(ex.ToString());
				return string.Empty;
			}
			finally
			{
				ms?.Dispose();
			}
			return Convert.ToBase64String(hash);
		}

		/// <summary>
		/// Matches by name and kind, otherwise stores the given image, even a null one, under a new
		/// handle, so this overload never returns BogusHandle.
		/// </summary>
		public ImageInfoItem LookupResource(string resourceName, Image image, ResType resType)
		{
			foreach (DictionaryEntry tmp in _dictionary)
			{
				ImageInfoItem item = (ImageInfoItem)tmp.Value;
				if (item.ResourceName == resourceName && item.ResType == resType)
					return item;
			}
			ImageInfoItem nuItem = new ImageInfoItem(NextHandle(), resourceName, image, false, resType);
			_dictionary.Add(nuItem);
			return nuItem;
		}

		/// <summary>
		/// This may load and cache the resource; a failed load yields a null image.
		/// </summary>
		public Image LookupImage(string resourceName, ResType resType, bool getFlipped)
		{
			ImageInfoItem item = LookupResource(resourceName, resType);
			if (getFlipped)
			{
				item.FlipImage();
				return item.ImageFlipped;
			}
			else
				return item.Image;
		}

		#region Local classes
		/// <summary>
		/// Keyed by handle; Add replaces any item with the same handle, and the indexer returns
		/// null for a missing handle.
		/// </summary>
		class ImageDictionary : DictionaryBase
		{
			public ImageDictionary()
			{
				Dictionary.Clear();
			}

			public void Add(ImageInfoItem item)
			{
				Dictionary[item.Handle] = item;
			}

			public ImageInfoItem this[int handle] => (ImageInfoItem)Dictionary[handle];
		}

		/// <summary>
		/// Maps handles read from XML during integration to the library's own handles.
		/// </summary>
		class IntegrationList : DictionaryBase
		{
			public IntegrationList()
			{
				Dictionary.Clear();
			}

			public int this[int oldHandle] => (int)Dictionary[oldHandle];

			public void Add(int oldHandle, int newHandle)
			{
				Dictionary[oldHandle] = newHandle;
			}
		}
		#endregion
	}
}
