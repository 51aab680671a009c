namespace Utilities {
	using System;
	using System.Windows.Forms;

	/// <summary>A window handle as an owner for dialogs; SetParent makes one window owned by another.</summary>
	public class WindowWrapper : IWin32Window {
		private IntPtr _handle;

		/// <summary>Wraps the application's main window (its first open form).</summary>
		public WindowWrapper() {
			if (Application.OpenForms.Count > 0)
				_handle = Application.OpenForms[0].Handle;
		}

		public WindowWrapper(IntPtr handle) {
			_handle = handle;
		}

		public IntPtr Handle {
			get { return _handle; }
		}

		/// <summary>The child form stays above, and closes with, the parent form; other handles are left alone.</summary>
		public static void SetParent(IntPtr child, IntPtr parent) {
			Form c = Control.FromHandle(child) as Form;
			Form p = Control.FromHandle(parent) as Form;
			if (c != null && p != null)
				c.Owner = p;
		}
	}
}
