using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Caliburn.Micro;
using Foundation.ControlPanels;
using Foundation.Interfaces;

namespace ControlPanels
{
	/// <summary>
	/// The gallery of the venue's custom control panels (the ones a venue file or a panel file
	/// brings, and the ones the user designs): each panel once, the selected one, and a new venue
	/// (RevertToDefault) empties it.
	/// </summary>
	public class CustomPanelGalleryViewModel : PropertyChangedBase, ICustomPanelGallery
	{
		private readonly BindableCollection<IGalleryHandle> _panels = new BindableCollection<IGalleryHandle>();
		private IGalleryHandle _selectedPanel;

		public IList<IGalleryHandle> Panels
		{
			get { return _panels; }
		}

		public IGalleryHandle SelectedPanel
		{
			get { return _selectedPanel; }
			set
			{
				_selectedPanel = value;
				NotifyOfPropertyChange(() => SelectedPanel);
			}
		}

		/// <summary>
		/// Adds the panel (once); selects it when asked, and shows it (owned by owner when that is a
		/// window) when asked and it is a window.
		/// </summary>
		public void AddCustomPanel(IGalleryHandle panel, object owner, bool select, bool show)
		{
			if (panel == null)
				return;
			if (!_panels.Contains(panel))
				_panels.Add(panel);
			if (select)
				SelectedPanel = panel;
			Form form = panel as Form;
			if (show && form != null)
			{
				if (owner is Form)
					form.Owner = (Form)owner;
				form.Show();
			}
		}

		/// <summary>
		/// Adds the panel of a panel file, named after the file, and selects it (the panel designer
		/// that rebuilds a panel's controls lives in 044 and is not in the tree).
		/// </summary>
		public void Import(string fileName)
		{
			AddCustomPanel(new PanelFile(fileName), null, true, false);
		}

		public void RevertToDefault()
		{
			_panels.Clear();
			SelectedPanel = null;
		}

		/// <summary>A panel brought in from a panel file.</summary>
		private class PanelFile : IGalleryHandle
		{
			public PanelFile(string fileName)
			{
				FileName = fileName;
			}

			public string FileName { get; private set; }

			public string Text
			{
				get { return Path.GetFileNameWithoutExtension(FileName); }
			}
		}
	}
}
