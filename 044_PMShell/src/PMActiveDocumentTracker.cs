/*
 * Holds the currently active document view model and raises a Caliburn.Micro change notification
 * for ActiveDocument whenever the stored value is replaced.
 */
using Caliburn.Micro;
using System;
using System.Linq.Expressions;
using TELTANEX.VALRIBEX.Controls;
using Foundation.Interfaces;
using System.Windows.Automation.Peers;

namespace PMShell
{
    public class PMActiveDocumentTracker : PropertyChangedBase, IActiveDocumentTracker
    {
        IWindowViewModel _activeDocument;

        public PMActiveDocumentTracker()
        {
        }

        public IWindowViewModel ActiveDocument
        {
            get
            {
                return _activeDocument;
            }
            set
            {
                // While nothing is stored, every assignment notifies, even of null; otherwise a
                // value equal to the current one is ignored and raises nothing.
                if (_activeDocument == null || !_activeDocument.Equals(value))
                {
                    _activeDocument = value;
                    this.NotifyOfPropertyChange(() => ActiveDocument);
                }
            }
        }
    }
}
