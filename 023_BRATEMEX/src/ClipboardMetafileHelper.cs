using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BRATEMEX
{
    /// <summary>Puts an enhanced metafile (a copied graph) on the clipboard.</summary>
    internal static class ClipboardMetafileHelper
    {
        public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
        {
            if (mf == null) return false;
            Clipboard.SetData(DataFormats.EnhancedMetafile, mf);
            return true;
        }
    }
}
